using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using quinielonModel;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

        // The context is created here and disposed after mostarAciertosUsuario returns, so that
        // method must finish all its queries before the page goes on.
        quinielonEntities ctx = new quinielonEntities();

        mostarAciertosUsuario(ctx);

        ctx.Dispose();

    }
}
