/*
 * Handles the OAuth return from Facebook and then shows the session user's results. When the
 * request carries a code and a state equal to the one in session, the code is exchanged for an
 * access token and /me is read. The local usuario is then found by its Facebook id, both are
 * stored in session, and a usuariosLog row is saved. A visitor with no local usuario is sent to
 * invitado.aspx. On every load, one quinielonEntities context then fills the page with the active
 * jornada and the user's columnas, and is disposed at the end.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Facebook;

using quinielonModel;
using System.Collections.Generic;
using System.Data.Objects;

public partial class Default2 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        string code = Request["code"];

        string token = "";

        quinielonEntities db = new quinielonEntities();

        // Sólo vale el código que llega con el state de esta sesión (ver index.aspx)
        if (code != null && Request["state"] != null && Request["state"] == (string)Session["state"])
        {
            FacebookOAuthClient oAuth = new FacebookOAuthClient();

            facebookApp fb_app = Utils.getAppInfo();

            oAuth.AppId = fb_app.appId;
            oAuth.AppSecret = fb_app.appSecret;
            oAuth.RedirectUri = new Uri("http://pool-site.example/chiquiniela/home.aspx");

            // The first value of the returned dictionary is taken as the access token.
            var result = (IDictionary<string, object>)oAuth.ExchangeCodeForAccessToken(code);
            token = result.Values.ElementAt(0).ToString();

            FacebookClient fb = new FacebookClient(token);

            var user_fb = (IDictionary<string, object>)fb.Get("/me");

            string FBUID = (string)user_fb["id"];
            Session["userFB"] = user_fb;

            usuario user_local = (from u in db.usuario where u.id_fb.Equals(FBUID) select u).FirstOrDefault();

            if (user_local == null)
            {
                // Response.Redirect ends the request by throwing, so nothing below runs for a
                // guest and the later Dispose would be skipped; the context is disposed here
                // instead.
                db.Dispose();              
                Response.Redirect("invitado.aspx");
            }
            Session["user"] = user_local;

            usuariosLog user_session = new usuariosLog();
            user_session.fb_date_connected = DateTime.UtcNow;
            user_session.fb_session = token;
            // fb_user_id is numeric, so the id string from /me is parsed to long; for example
            // "1234" becomes 1234.
            user_session.fb_user_id = long.Parse((string)user_fb["id"]);
            user_session.email = (string)user_fb["email"];
            db.usuariosLog.AddObject(user_session);
            db.SaveChanges();
        }

        // Runs also when no code arrives, so a user already in session from an earlier login still
        // sees the table.
        mostrarAciertosUsuario(db);
        db.Dispose();

    }

    // Muestra la jornada activa y, para el usuario de la sesion, los aciertos de cada quiniela en la que tiene columna
    private void mostrarAciertosUsuario(quinielonEntities db)
    {
        usuario user = (usuario)Session["user"];
        // Without a session user nothing is shown, not even the active jornada labels.
        if (user == null)
            return;

        quiniela activa = db.quiniela.Where(q => q.activa == true).FirstOrDefault();
        if (activa != null)
        {
            labJornada.Text = activa.jornada.id.ToString();
            labFecha.Text = activa.jornada.fecha.Value.ToShortDateString();
        }

        TableRow fila;
        TableCell celda;
        // ToList finishes the query before the loop, so each row's lazy loads of quiniela and
        // jornada run as separate queries. Rows follow descending quiniela id; columnas in
        // quinielas 3, 7 and 5 give rows 7, 5, 3.
        foreach (columna c in db.columna.Where(col => col.usuario.id_fb == user.id_fb).OrderByDescending(col => col.quiniela.id).ToList())
        {
            fila = new TableRow();
            celda = new TableCell();
            celda.Text = c.quiniela.jornada.id.ToString();
            fila.Cells.Add(celda);
            celda = new TableCell();
            celda.Text = c.quiniela.jornada.fecha.Value.ToShortDateString();
            fila.Cells.Add(celda);
            celda = new TableCell();
            celda.Text = c.aciertos.ToString();
            fila.Cells.Add(celda);
            Table1.Rows.Add(fila);
        }
    }

}
