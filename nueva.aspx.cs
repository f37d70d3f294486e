/*
 * Creates a new "quiniela" for a chosen jornada and gives every registered user a column of 15
 * matches typed into the form. Button1_Click runs CrearQuiniela first, then NotificarUsuarios.
 * CrearQuiniela refuses to continue while the active quiniela has no column with aciertos above
 * zero. Otherwise it deactivates that quiniela and builds the new one. AddPartidos reads TextBox1
 * to TextBox30 in local/visitor pairs for each column, and a single SaveChanges commits everything
 * before a redirect to a success or error page. GetCompletionList serves team-name suggestions
 * from the equipo table as a static page method.
 */
#pragma warning disable 1591

using System.Linq;

namespace ASP {
    
    
    public class Default2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        
        /// <summary>
        /// The thirty text boxes work as fifteen consecutive pairs: an odd number holds the home
        /// team and the following even number the away team. Each box has its own required-field
        /// validator and autocomplete extender.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        
        protected AjaxControlToolkit.AutoCompleteExtender TextBox1_AutoCompleteExtender;
        
        protected System.Web.UI.WebControls.TextBox TextBox2;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        
        protected System.Web.UI.WebControls.TextBox TextBox3;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
        
        protected System.Web.UI.WebControls.TextBox TextBox4;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender3;
        
        protected System.Web.UI.WebControls.TextBox TextBox5;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender4;
        
        protected System.Web.UI.WebControls.TextBox TextBox6;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender5;
        
        protected System.Web.UI.WebControls.TextBox TextBox7;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender6;
        
        protected System.Web.UI.WebControls.TextBox TextBox8;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender7;
        
        protected System.Web.UI.WebControls.TextBox TextBox9;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender8;
        
        protected System.Web.UI.WebControls.TextBox TextBox10;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender9;
        
        protected System.Web.UI.WebControls.TextBox TextBox11;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender10;
        
        protected System.Web.UI.WebControls.TextBox TextBox12;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender11;
        
        protected System.Web.UI.WebControls.TextBox TextBox13;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator13;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender12;
        
        protected System.Web.UI.WebControls.TextBox TextBox14;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator14;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender13;
        
        protected System.Web.UI.WebControls.TextBox TextBox15;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator15;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender14;
        
        protected System.Web.UI.WebControls.TextBox TextBox16;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator16;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender15;
        
        protected System.Web.UI.WebControls.TextBox TextBox17;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator17;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender16;
        
        protected System.Web.UI.WebControls.TextBox TextBox18;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator18;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender17;
        
        protected System.Web.UI.WebControls.TextBox TextBox19;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator19;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender18;
        
        protected System.Web.UI.WebControls.TextBox TextBox20;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator20;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender19;
        
        protected System.Web.UI.WebControls.TextBox TextBox21;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator21;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender20;
        
        protected System.Web.UI.WebControls.TextBox TextBox22;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator22;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender21;
        
        protected System.Web.UI.WebControls.TextBox TextBox23;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator23;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender22;
        
        protected System.Web.UI.WebControls.TextBox TextBox24;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator24;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender23;
        
        protected System.Web.UI.WebControls.TextBox TextBox25;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator25;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender24;
        
        protected System.Web.UI.WebControls.TextBox TextBox26;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator26;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender25;
        
        protected System.Web.UI.WebControls.TextBox TextBox27;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator27;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender26;
        
        protected System.Web.UI.WebControls.TextBox TextBox28;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator28;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender27;
        
        protected System.Web.UI.WebControls.TextBox TextBox29;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator29;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender28;
        
        protected System.Web.UI.WebControls.TextBox TextBox30;
        
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator30;
        
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender29;
        
        protected System.Web.UI.WebControls.Button Button1;
        
        /// <summary>
        /// The AjaxControlToolkit confirm extender asks the user to confirm on the client before
        /// Button1 posts back.
        /// </summary>
        protected AjaxControlToolkit.ConfirmButtonExtender Button1_ConfirmButtonExtender;
        
        /// <summary>
        /// Typed access to the current request's profile, cast from Context.Profile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returns the HttpApplication instance serving the current request.
        /// </summary>
        protected System.Web.HttpApplication ApplicationInstance {
            get {
                return this.Context.ApplicationInstance;
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
        }
        
        [System.Web.Services.WebMethod()]
        [System.Web.Script.Services.ScriptMethod()]
        public static string[] GetCompletionList(string prefixText, int count, string contextKey) {
            quinielonModel.quinielonEntities db = new quinielonModel.quinielonEntities();
            // Contains matches the typed text anywhere in the name, so "ma" matches both "Malaga"
            // and "Roma". Every match is returned; the result is not cut to count.
            string[] ret = db.equipo.Where(e => (e.equipo1.Contains(prefixText))).Select(e => e.equipo1).ToArray();
            db.Dispose();
            return ret;
        }
        
        protected void Button1_Click(object sender, System.EventArgs e) {
            // The order matters. If CrearQuiniela hits Response.Redirect with endResponse true,
            // the request ends there and NotificarUsuarios never runs. On the success path the
            // redirect uses false, so execution returns here and continues.
            this.CrearQuiniela();
            this.NotificarUsuarios();
        }
        
        private void NotificarUsuarios() {
            
        }
        
        private void CrearQuiniela() {
            quinielonModel.quinielonEntities db = new quinielonModel.quinielonEntities();
            // The results check and deactivation apply only when at least one quiniela already
            // exists. On an empty table the new quiniela is simply created as the first one.
            if ((db.quiniela.ToList().Count != 0)) {
                // This takes the first aciertos value above zero among the columns of the active
                // quiniela. It is not a maximum. It only shows whether any result has been entered
                // yet; with no such column, FirstOrDefault yields the default.
                System.Nullable<int> max = (from col in db.columna
                            join quini in db.quiniela on col.quiniela equals quini
                            where ((quini.activa == true) 
                                        && (col.aciertos > 0))
                            select col.aciertos).FirstOrDefault();
                // Both 0 and null count as "no results entered yet". This blocks creation until
                // the current quiniela has been scored.
                if (((max == 0) 
                            || (max == null))) {
                    this.Session["Error"] = "Para poder crear una quiniela nueva es necesario poner los resultados de la actual." +
                        " Puedes hacerlo en \'Chiquiniela de la Jornada\'";
                    db.Dispose();
                    // With endResponse true, Response.Redirect ends the response, so nothing after
                    // this call runs on this path.
                    this.Response.Redirect("nuevaError.aspx", true);
                }
                // First throws if no quiniela has activa set, and this happens outside the try
                // block. The change to activa is only stored by the SaveChanges below, together
                // with the new quiniela.
                quinielonModel.quiniela quiniActiva = db.quiniela.Where(quin => (quin.activa == true)).First();
                quiniActiva.activa = false;
            }
            // Jornada ids are assumed to follow the dropdown order. For example, the third entry
            // (SelectedIndex 2) looks up jornada id 3. If no row matches, jornada is null and the
            // next lines throw NullReferenceException outside the try. The same happens when fecha
            // has no value.
            quinielonModel.jornada jornada = db.jornada.Where(jor => (jor.id == (this.DropDownList1.SelectedIndex + 1))).FirstOrDefault();
            quinielonModel.quiniela quiniela = new quinielonModel.quiniela();
            quiniela.activa = true;
            // The year is taken from the jornada's date, not the current date.
            quiniela.año = jornada.fecha.Value.Year;
            quiniela.jornada = jornada;
            try {
                // Each user gets exactly one column. AddPartidos fills every column with the same
                // fifteen matches from the form.
                foreach (quinielonModel.usuario u in db.usuario) {
                    quinielonModel.columna columna = new quinielonModel.columna();
                    columna.usuario = u;
                    columna.quiniela = quiniela;
                    // AddPartidos runs before the column is attached, so each column already holds
                    // its partidos when added to the quiniela and the context.
                    this.AddPartidos(columna, db);
                    quiniela.columna.Add(columna);
                    db.AddTocolumna(columna);
                }
                // A single SaveChanges commits the deactivation of the old quiniela, the new
                // quiniela, all columns and all partidos together. A failure in it sends control
                // to the catch.
                db.AddToquiniela(quiniela);
                db.SaveChanges();
                db.Dispose();
                // Utils.AppRequest is called with the announcement text only after the save has
                // succeeded.
                Utils.AppRequest("Ya está disponible la nueva chiquiniela de esta jornada");
                // With endResponse false the response is not ended here, and control returns to
                // Button1_Click.
                this.Response.Redirect("nuevaSuccess.aspx", false);
            }
            catch (System.Exception) {
                db.Dispose();
                this.Session["Error"] = "Error: por favor revisa los datos y vuelve a intentarlo";
                this.Response.Redirect("nuevaError.aspx", true);
            }
        }
        
        /// <summary>
        /// Builds the fifteen partido rows for one column. Each row is linked to the column both
        /// through partido.columna and through c.partido, and is registered with the context that
        /// will save it.
        /// </summary>
        private void AddPartidos(quinielonModel.columna c, quinielonModel.quinielonEntities db) {
            quinielonModel.partido partido;
            // i runs 1, 3, 5, ..., 29, giving 15 iterations. Each iteration reads TextBox i as the
            // home team and TextBox i+1 as the away team.
            for (int i = 1; (i <= 30); i = (i + 2)) {
                partido = new quinielonModel.partido();
                partido.columna = c;
                // The boxes are found by ID with Utils.FindControlIterative, starting from the
                // page's first child control.
                partido.e_local = ((System.Web.UI.WebControls.TextBox)(Utils.FindControlIterative(this.Controls[0], ("TextBox" + i.ToString())))).Text;
                partido.e_visitante = ((System.Web.UI.WebControls.TextBox)(Utils.FindControlIterative(this.Controls[0], ("TextBox" + (i + 1).ToString())))).Text;
                // The match number comes from the odd index: i=1 gives (1+1)/2 = 1, and i=29 gives
                // 15. Matches are therefore numbered 1 to 15 in form order.
                partido.n_partido = (i + 1) / 2;
                c.partido.Add(partido);
                db.AddTopartido(partido);
            }
        }
    }
}

#pragma warning restore 1591
