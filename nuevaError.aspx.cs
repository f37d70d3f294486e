/*
 * Shows the message kept in session under "Error", HTML-encoded; Convert.ToString turns a missing
 * entry into an empty string.
 */
using Facebook;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class Default2 : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Label1.Text = HttpUtility.HtmlEncode(Convert.ToString(Session["Error"]));
    }
}
