using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using quinielonModel;
using System.Web.Configuration;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request to this page ends in a redirect, so nothing below renders; the app id
        // comes from shared settings.
        quinielonModel.facebookApp info = Utils.getAppInfo();
        // The dialog hands this state back with the code; home.aspx and home2.aspx only take a
        // code that comes with the state of this session.
        Session["state"] = Guid.NewGuid().ToString("N");
        Response.Redirect("https://www.facebook.com/dialog/oauth?client_id=" + info.appId + "&redirect_uri=http://apps.example/chiquiniela/home.aspx&scope=offline_access,user_status,publish_stream,email,manage_pages,user_groups&state=" + Session["state"]);
    }
}
