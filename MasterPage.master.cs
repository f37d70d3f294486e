/*
 * Shows the session user's name in a label on each page using this master, and sends visitors
 * without one in session to index.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["userFB"] == null) {
            Response.Redirect("index.aspx");
            return;
        }

        // The session value is cast to a dictionary keyed by field name, and HtmlEncode keeps the
        // name from being rendered as markup.
        Label1.Text = HttpUtility.HtmlEncode(((IDictionary<string, object>)Session["userFB"])["name"].ToString());
    }
}
