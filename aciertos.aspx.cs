using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using quinielonModel;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

        // The context is created here and disposed after mostrarAciertosUsuario returns, so that
        // method must finish all its queries before the page goes on.
        quinielonEntities ctx = new quinielonEntities();

        mostrarAciertosUsuario(ctx);

        ctx.Dispose();

    }

    // Muestra la jornada activa y, para el usuario de la sesion, los aciertos de cada quiniela en la que tiene columna
    private void mostrarAciertosUsuario(quinielonEntities db)
    {
        usuario user = (usuario)Session["user"];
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
