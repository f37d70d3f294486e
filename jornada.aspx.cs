/*
 * Shows the session user's active pool as a table of matches, each with three image buttons for 1,
 * X and 2, and saves the results marked on it. Page_Load runs on every request and rebuilds the
 * table through dibujarTabla. On first load only, pintarResultados marks results that are already
 * stored. A click goes through CambiaPronosticoPostBack, which swaps the pictures and writes the
 * choice into the row's seleccionado attribute. Button1_Click copies those attributes into every
 * partido of the active pool, calcularAciertos scores each column, the changes are saved, and
 * publicarAciertos announces the top scorer through Utils.AppRequest.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Objects;

/// <summary>
/// The session must hold the logged-in user under "user"; IRequiresSessionState gives the page read
/// and write access to the session.
/// </summary>
public class Default2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Controls declared in the page markup: Table1 receives the generated rows, and Button1 starts
    /// the save behind a client-side confirmation from its ConfirmButtonExtender.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label labFecha;
    protected global::System.Web.UI.WebControls.Label labJornada;
    protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
    protected global::System.Web.UI.WebControls.Table Table1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::AjaxControlToolkit.ConfirmButtonExtender Button1_ConfirmButtonExtender;

    /// <summary>
    /// Typed shortcuts to the current HttpContext's profile and application instance, hiding the
    /// base members with new.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Runs on the first load and on every postback, so the generated ImageButtons are recreated
    /// with the same IDs each time; postback click events can reach ImageButton1_Click only for
    /// controls that exist again by then.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        // Instanciamos el contexto para acceder a la base de datos
        quinielonModel.quinielonEntities db = new quinielonModel.quinielonEntities();
        
        try 
        {
            // Buscamos el user de la sesión
            quinielonModel.usuario user = (quinielonModel.usuario)Session["user"];
            
            // Recuperamos la quiniela actual
            DataSetTableAdapters.GET_QUINIELA_ACTIVA_USUARIOTableAdapter adapter = new DataSetTableAdapters.GET_QUINIELA_ACTIVA_USUARIOTableAdapter();
            // One row per match of the user's active pool, with its number, teams, date, matchday
            // and any stored result. If the session holds no user, reading user.id_fb throws and
            // the general catch sends the visitor to the error page.
            DataSet.GET_QUINIELA_ACTIVA_USUARIODataTable joinResult = adapter.GetData(user.id_fb);
            
            if (joinResult.Count == 0)
            {
                // Si no hay quiniela
                db.Dispose();
                Session["Error"] = "No hay chiquinielas para rellenar. Podrías crear una nueva, no?";
                // With endResponse set to true, Redirect ends the request by throwing
                // ThreadAbortException, so the Dispose at the end of the try is not reached on
                // this path.
                Response.Redirect(@"nuevaError.aspx", true);             
            }
            else
            {                              
                // Si hay quiniela
                quinielonModel.usuario usuario = db.usuario.Where(u => u.id_fb.Equals(user.id_fb)).First();
                // Only the first row's date and matchday are shown.
                labFecha.Text = joinResult.FirstOrDefault().fecha.ToShortDateString();
                labJornada.Text = joinResult.FirstOrDefault().jornada.ToString();
                
                dibujarTabla(usuario, joinResult);
            }
            db.Dispose();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Rethrown so that the abort raised by Response.Redirect is not caught by the general
            // handler below and turned into a second redirect.
            throw;
        }
        catch (Exception)
        {
            db.Dispose();
            Session["Error"] = "Error: por favor revisa los datos y vuelve a intentarlo";
            Response.Redirect(@"nuevaError.aspx", true);       
        }
   }

    /// <summary>
    /// Builds row 0 as a header, then one row per match, so the match counted as fila_n sits at
    /// Table1.Rows[fila_n]; CambiaPronostico and Button1_Click look rows up by match number on that
    /// basis. For match 4, the buttons get the IDs 4_1, 4_3 and 4_2, where the _3 suffix stands for
    /// X.
    /// </summary>
    private void dibujarTabla(quinielonModel.usuario usuario, DataSet.GET_QUINIELA_ACTIVA_USUARIODataTable resultado)
    {
        TableRow fila;
        ImageButton img;
        TableCell cell;
        
        //Dibujamos la cabecera
        TableRow header = new TableRow();
        TableCell t = new TableCell();

        t.Text = "Nº";
        t.Style.Value = "padding-right: 10px;";
        header.Cells.Add(t);

        t = new TableCell();
        t.Text = "Local";
        header.Cells.Add(t);

        t = new TableCell();
        t.Text = "Visitante";
        header.Cells.Add(t);

        t = new TableCell();
        t.ColumnSpan = 3;
        t.Text = "RESULTADO";
        t.Style.Value = "padding-right: 3px;";
        header.Cells.Add(t);

        header.Style.Value = "text-align: center; font-weight: bold;";
        // The header is marked "12" instead of "0" so that todasRellenas, which checks every row
        // including this one, never counts it as unfilled.
        header.Attributes["seleccionado"] = "12";
        Table1.Rows.Add(header);
        
        // Dibujamos las filas
        int fila_n = 0;
        foreach (DataSet.GET_QUINIELA_ACTIVA_USUARIORow row in resultado)
        {
            fila_n++;
            fila = new TableRow();
            // "0" means no choice has been made yet for this match.
            fila.Attributes["seleccionado"] = "0";
                        
            cell = new TableCell();
            cell.Text = row.n_partido.ToString();
            cell.Style.Value = "text-align: center;";
            fila.Cells.Add(cell);

            cell = new TableCell();
            cell.Text = row.e_local;
            cell.Style.Value = "padding-right: 3px;";
            fila.Cells.Add(cell);

            cell = new TableCell();
            cell.Text = row.e_visitante;
            cell.Style.Value = "padding-right: 2px;";
            fila.Cells.Add(cell);


            img = new ImageButton();                        
            cell = new TableCell();
            // The ID must be the same on every request so the click is routed back to this button;
            // CambiaPronostico also splits it on '_' to get the match and the choice.
            img.ID = fila_n.ToString() + "_1";
            img.Attributes.Add("seleccionado", "0");
            img.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            img.ImageUrl = "pics/p_1.png";
            img.Height = 20;
            img.Width = 14;            
            cell.Controls.Add(img);
            fila.Cells.Add(cell);

            img = new ImageButton();
            cell = new TableCell();
            img.ID = fila_n.ToString() + "_3";
            img.Attributes.Add("seleccionado", "0");
            img.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            img.ImageUrl = "pics/p_x.png";
            img.Height = 20;
            img.Width = 14;
            cell.Controls.Add(img);
            fila.Cells.Add(cell);

            img = new ImageButton();
            cell = new TableCell();
            cell.Style.Value = "padding-right: 3px;";
            img.ID = fila_n.ToString() + "_2";
            img.Attributes.Add("seleccionado", "0");
            img.Click += new ImageClickEventHandler(this.ImageButton1_Click);
            img.ImageUrl = "pics/p_2.png";
            img.Height = 20;
            img.Width = 14;           
            cell.Controls.Add(img);
            fila.Cells.Add(cell);

            fila.Attributes["seleccionado"] = "0";
            Table1.Rows.Add(fila);
            // Pintamos si los resultados están disponibles
            pintarResultados(fila, row);
        }               
    }

    /// <summary>
    /// A stored resultado of "3" for match 7 becomes the ID 7_3, which marks that match's X button.
    /// </summary>
    private void pintarResultados(TableRow fila, DataSet.GET_QUINIELA_ACTIVA_USUARIORow r )
    {
        if (r.resultado != null)
        {            
            CambiaPronostico(r.n_partido.ToString() + "_" + r.resultado);           
        }
    }

    /// <summary>
    /// Takes the columns of active pools, sorts them in memory by aciertos, keeps the highest, and
    /// reads its user's key from the reference. It then loads that user's token and asks the
    /// Facebook Graph API for the first name. The same column query runs again to read the score
    /// for the message. If there is no active column, FirstOrDefault returns null and the chained
    /// member access throws.
    /// </summary>
    private void publicarAciertos(quinielonModel.quinielonEntities db)
    {
        // Busca el usuario con más aciertos validos y genera app request
        string usuarioID = db.columna.Join(db.quiniela, c => c.quiniela, q => q, (c, q) => new { c, q })
            .Where(h => h.q.activa == true).Select(h => h.c).ToList().OrderByDescending(x => x.aciertos).FirstOrDefault().usuarioReference.EntityKey.EntityKeyValues[0].Value.ToString();

        // buscamos el usuario para obtener su token de acceso
        quinielonModel.usuario user = db.usuario.Where(u => u.id_fb.Equals(usuarioID)).FirstOrDefault();
        
        // Obtenemos el perfil del usuario para sacarle el nombre
        var client = new Facebook.FacebookClient(user.token);
        // /me returns the profile of the token's owner, so the name is that of the top column's
        // user.
        var me = (IDictionary<string, object>)client.Get("/me");
        
        string text = "Resultados: máximo acertante: " + me["first_name"] +
            " con " + db.columna.Join(db.quiniela, c => c.quiniela, q => q, (c, q) => new { c, q })
            .Where(h => h.q.activa == true).Select(h => h.c).ToList().OrderByDescending(x => x.aciertos).FirstOrDefault().aciertos.ToString() + " aciertos";
        
        Utils.AppRequest(text);         
    }
    
    
    /// <summary>
    /// Returns false as soon as any row still holds "0". Choosing a button replaces that value with
    /// "1", "3" or "2", and the header's "12" always passes.
    /// </summary>
    private bool todasRellenas()
    {
        foreach (TableRow row in Table1.Rows)
            if(row.Attributes["seleccionado"].Equals("0"))
                return false;
        
        return true;
    }

    // Calcula los aciertos para cada columna recibida
    private void calcularAciertos(quinielonModel.quinielonEntities db, IQueryable<quinielonModel.partido> partidos)
    {
        // Partidos arrive sorted by column id and then match number, so each run of 15 belongs to
        // one column. At the 15th, the tally is written to that column and both counters restart.
        // A column whose pronostico matches the result in 11 of its 15 matches gets aciertos = 11.
        // A null pronostico counts as a miss.
        int contador = 0;
        int aciertos = 0;
        int colRef = 0; 
        quinielonModel.columna c;

        foreach(quinielonModel.partido p in partidos)
        {
            contador++;
            if(p.pronostico != null && p.pronostico.Equals(p.resultado))
                 aciertos++;
        
            if (contador == 15)
            {
                contador = 0;
                // The column id is read from the reference's entity key, without loading
                // p.columna.
                colRef = int.Parse(p.columnaReference.EntityKey.EntityKeyValues[0].Value.ToString());
                c = db.columna.Where(h => h.id == colRef).FirstOrDefault();
                // The change is only tracked on db; it reaches the database when Button1_Click
                // calls SaveChanges.
                c.aciertos = aciertos;
                aciertos = 0;
            }
        }  
    }
    
    // Guarda los resultados marcados en todas las columnas de la quiniela activa, cuenta los aciertos y los publica
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Nothing is loaded or saved until every match row has a choice.
        if (!todasRellenas())
        {
            Label1.Text = "Faltan partidos por marcar: marca el resultado de todos antes de guardar.";
            return;
        }

        quinielonModel.quinielonEntities db = new quinielonModel.quinielonEntities();
        // En memoria: calcularAciertos consulta columnas mientras los recorre
        IQueryable<quinielonModel.partido> partidos = db.partido.Where(p => p.columna.quiniela.activa == true)
            .OrderBy(p => p.columna.id).ThenBy(p => p.n_partido).ToList().AsQueryable();

        // La fila n de la tabla es la del partido n; su "seleccionado" es "1", "3" (X) o "2"
        foreach (quinielonModel.partido p in partidos)
            p.resultado = Table1.Rows[p.n_partido.Value].Attributes["seleccionado"];

        // Scoring needs the resultado values just assigned, so it must follow the loop.
        // SaveChanges comes next so that the results and aciertos are stored before
        // publicarAciertos queries the scores from the database.
        calcularAciertos(db, partidos);
        db.SaveChanges();
        publicarAciertos(db);
        db.Dispose();
    }

    /// <summary>
    /// Shared handler for every generated image; the sender's ID, such as 5_2, names the match and
    /// the choice.
    /// </summary>
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {    
        CambiaPronosticoPostBack(((ImageButton)sender).ID);
    }

    
    /// <summary>
    /// Does the same marking as CambiaPronosticoPostBack, but only on the first load, when
    /// pintarResultados shows stored results; on postbacks it does nothing.
    /// </summary>
    private void CambiaPronostico(string idImagen)
    {

        if (!IsPostBack)
        {
            ImageButton img = (ImageButton) Utils.FindControlIterative(this, idImagen);
            string[] split = img.ID.Split(new char[] { '_' });

            // The chosen image gets seleccionado "1" and the p_xx picture, and the row stores the
            // choice suffix that Button1_Click later saves as the result.
            img.Attributes["seleccionado"] = "1";
            img.ImageUrl = "pics/p_xx.png";

            // The row index comes from the ID prefix, relying on match n sitting at
            // Table1.Rows[n].
            TableRow fila = Table1.Rows[int.Parse(split[0])];
            fila.Attributes["seleccionado"] = split[1];
            
            ImageButton otroImg;
            // Suffix 1 resets _2 and _3, suffix 2 resets _1 and _3, and suffix 3 (X) resets _1 and
            // _2, each back to "0" and its own picture, so that only one button per match stays
            // marked.
            switch (int.Parse(split[1]))
            {

                case 1:
                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_2");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_2.png";

                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_3");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_x.png";
                    break;

                case 2:
                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_1");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_1.png";

                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_3");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_x.png";
                    break;

                case 3:
                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_1");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_1.png";

                    otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_2");
                    otroImg.Attributes["seleccionado"] = "0";
                    otroImg.ImageUrl = "pics/p_2.png";
                    break;
                default:
                    break;

            } 
            
        }
    }

    /// <summary>
    /// Marks a choice during a postback, after Page_Load has rebuilt the table so the buttons and
    /// rows can be found. The steps are those of CambiaPronostico, without the first-load check.
    /// </summary>
    private void CambiaPronosticoPostBack(String idImagen)
    {

        ImageButton img = (ImageButton)Utils.FindControlIterative(this, idImagen);
        string[] split = img.ID.Split(new char[] { '_' });

        img.Attributes["seleccionado"] = "1";
        img.ImageUrl = "pics/p_xx.png";

        TableRow fila = Table1.Rows[int.Parse(split[0])];
        fila.Attributes["seleccionado"] = split[1];
      
        ImageButton otroImg;
        switch (int.Parse(split[1]))
        {

            case 1:
                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_2");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_2.png";

                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_3");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_x.png";
                break;

            case 2:
                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_1");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_1.png";

                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_3");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_x.png";
                break;

            case 3:
                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_1");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_1.png";

                otroImg = (ImageButton)Utils.FindControlIterative(this, split[0] + "_2");
                otroImg.Attributes["seleccionado"] = "0";
                otroImg.ImageUrl = "pics/p_2.png";
                break;

            default:
                break;

        }
    }
}
