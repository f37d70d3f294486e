/*
 * Posts messages through the Facebook Graph API for one app configured in the database, and
 * searches ASP.NET control trees. Each posting method calls getAppInfo for the app id and secret,
 * trades them for an app access token, and posts a message. The message goes to the app's feed, to
 * one user's app requests, or to every stored user's app requests using that user's own token.
 * FindControlIterative shares no state with the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using System.Web.UI;

public static class Utils
{
    public static quinielonModel.facebookApp getAppInfo()
    {
        // Returns the first facebookApp row whose detalle equals the fixed key, or null when none
        // matches; the context is disposed before the entity is returned.
        quinielonModel.quinielonEntities entities = new quinielonModel.quinielonEntities();
        quinielonModel.facebookApp app = entities.facebookApp.Where(f => f.detalle.Equals("chiquiniela")).FirstOrDefault();
        entities.Dispose();
        return app;
    }

    public static void PostAppWall(string mensaje)
    {
        FacebookOAuthClient oAuth = new FacebookOAuthClient();
        quinielonModel.facebookApp aplicacion = getAppInfo();
        oAuth.AppId = aplicacion.appId;
        oAuth.AppSecret = aplicacion.appSecret;
        // The token result is read as a dictionary, and its access_token entry authenticates the
        // post below.
        var tokenResult = (IDictionary<string, object>)oAuth.GetApplicationAccessToken();
        var mapeo = new Dictionary<string, object>();
        mapeo["message"] = mensaje;
        var facebookClient = new FacebookClient((string)tokenResult["access_token"]);
        facebookClient.Post("/"+aplicacion.appId+"/feed", mapeo);
    }

    public static void AppRequest(string fbID, string mensaje)
    {
        FacebookOAuthClient oAuth = new FacebookOAuthClient();
        quinielonModel.facebookApp aplicacion = getAppInfo();
        oAuth.AppId = aplicacion.appId;
        oAuth.AppSecret = aplicacion.appSecret;
        var tokenResult = (IDictionary<string, object>)oAuth.GetApplicationAccessToken();
        var mapeo = new Dictionary<string, object>();
        mapeo["message"] = mensaje;
        var facebookClient = new FacebookClient((string)tokenResult["access_token"]);
        facebookClient.Post("/" + fbID + "/apprequests", mapeo);
    }

    public static void AppRequest(string mensaje)
    {
        FacebookOAuthClient oAuth = new FacebookOAuthClient();
        quinielonModel.facebookApp aplicacion = getAppInfo();
        oAuth.AppId = aplicacion.appId;
        oAuth.AppSecret = aplicacion.appSecret;
        var tokenResult = (IDictionary<string, object>)oAuth.GetApplicationAccessToken();
        var mapeo = new Dictionary<string, object>();
        mapeo["message"] = mensaje;
        quinielonModel.quinielonEntities entities = new quinielonModel.quinielonEntities();
        // Users are loaded and the context is disposed before any post, so no context stays open
        // across the network calls.
        List<quinielonModel.usuario> usuarios = entities.usuario.ToList();
        entities.Dispose();
        foreach (quinielonModel.usuario usuario in usuarios)
        {
            // A null or expired token makes this call fail; that user gets no request and the loop
            // goes on with the remaining users.
            try
            {
                FacebookClient facebookClient = new FacebookClient(usuario.token);
                facebookClient.Post("/" + usuario.id_fb + "/apprequests", mapeo);
            }
            catch (FacebookOAuthException)
            {
            }
        }
    }

    public static Control FindControlIterative(Control root, string id)
    {
        // Breadth-first: children are compared as they are listed, and only those with children of
        // their own are queued for expansion.
        Control look = root;
        List<Control> queue = new List<Control>();

        while (look != null)
        {

            if (look.ID == id)
            {
                return look;
            }


            foreach (Control control in look.Controls)
            {
                if (control.ID == id)
                {
                    return control;
                }
                else
                {
                    if (control.HasControls())
                    {
                        queue.Add(control);
                    }
                }
            }

            if (queue.Count == 0)
            {
                break;
            }
            // Taking element 0 keeps FIFO order. Example: root holds A, and A holds the match A1;
            // A is queued while scanning root, then A1 is returned while scanning A. An empty
            // queue ends the search with null.
            look = queue[0];
            queue.Remove(look);
        }

        return null;
    }
}
