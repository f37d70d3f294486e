/*
 * Completes a Facebook login. When the request carries a code and a state equal to the session's,
 * it exchanges the code for an access token and reads the user's profile. It then finds or creates
 * the matching usuario record, stores the user and the profile in session, and saves a login log
 * entry. The shared entity context is disposed at the end whether or not a code was present.
 */
using Facebook;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        string verificationCode = Request["code"];
        String accessToken = "";
        quinielonModel.quinielonEntities _db = new quinielonModel.quinielonEntities();
        // A code without this session's state (see index.aspx) may come from another account.
        if (verificationCode != null && Request["state"] != null && Request["state"] == (string)Session["state"])
        {
            var fb = new FacebookOAuthClient();
            quinielonModel.facebookApp fbApp = Utils.getAppInfo();
            fb.AppId = fbApp.appId;
            fb.AppSecret = fbApp.appSecret;
            // The exchange needs the same redirect URI that was sent when the code was requested,
            // so this must match the login link.
            fb.RedirectUri = new Uri("http://pool.example/chiquiniela/home2.aspx");
            IDictionary<string, object> tokens = (IDictionary<string, object>)fb.ExchangeCodeForAccessToken(verificationCode);
            // Takes the first value of the returned dictionary as the access token, not a value
            // looked up by key.
            accessToken = tokens.Values.ElementAt(0).ToString();

            var client = new FacebookClient(accessToken);
            dynamic result = client.Get("/me");
            Label1.Text = HttpUtility.HtmlEncode((string)result["name"]);
            string FBUID = result["id"];
            // Users are matched on their Facebook id, so no match means a first visit and a new
            // record is built.
            quinielonModel.usuario user = _db.usuario.Where(u => u.id_fb.Equals(FBUID)).FirstOrDefault();

            if (user == null)
            {
                quinielonModel.usuario newUser = new quinielonModel.usuario();
                newUser.id_fb = FBUID;
                newUser.token = accessToken;
                newUser.email = result["email"];
                _db.AddTousuario(newUser);
                Session["user"] =  newUser;
                user = newUser;
            }
            Session["user"] =  user;
            Session["userFB"] = result;

            quinielonModel.usuariosLog log = new quinielonModel.usuariosLog();
            log.fb_date_connected = System.DateTime.UtcNow;
            log.fb_session = accessToken;
            // long.Parse throws if the profile id is not numeric.
            log.fb_user_id = long.Parse(result["id"]);
            //FB EMAIL
            log.email = result["email"];
            _db.AddTousuariosLog(log);
            // One save commits the log entry together with any new user added above.
            _db.SaveChanges();

        }
        _db.Dispose();
    }

}
