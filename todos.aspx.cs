/*
 * Builds a grid for the active pool, with one row per match from a table-adapter query, one
 * three-cell group (1, X, 2) per registered user, and a final result column. Page_Load fetches the
 * query rows and all users, and redirects to an error page when the query returns nothing.
 * dibujarTabla writes the header and match rows, and for each match row pintarPronosticos swaps
 * the image in the predicted cell of each participant. Both methods depend on the same cell
 * layout: three leading cells, then three per participant, then the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using quinielonModel;
using System.Collections;
using DataSetTableAdapters;

    public partial class Default2 : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

            quinielonEntities ctxModel = new quinielonEntities();

            GET_QUINIELA_ACTIVA_TODOSTableAdapter adap = new GET_QUINIELA_ACTIVA_TODOSTableAdapter();
            DataSet.GET_QUINIELA_ACTIVA_TODOSDataTable resultado;

            resultado = adap.GetData();

            // With no rows there is no active pool to show. Redirect with true ends the response,
            // so the else branch does not run in that case.
            if (resultado.Count == 0)
            {
                Session["Error"] = "No hay chiquinielas para rellenar. Podrías crear una nueva, no?";
                Response.Redirect("nuevaError.aspx", true);
            }
            else
            {

                List<usuario> usuarios = ctxModel.usuario.ToList();


                // The first row supplies the date and matchday shown in the page header.
                labFecha.Text = resultado.FirstOrDefault().fecha.ToShortDateString();
                labJornada.Text = resultado.FirstOrDefault().jornada.ToString();
                dibujarTabla(usuarios, resultado);
            }
            ctxModel.Dispose();
        }

        private void dibujarTabla(List<usuario> usuarios, DataSet.GET_QUINIELA_ACTIVA_TODOSDataTable resultado)
        {

            Image myImage;

            //cabeceras NOMBRE
            TableRow fila = new TableRow();
            TableCell celda = new TableCell();

            //n partido
            celda.Text = "Nº";
            celda.Style.Value = "padding-right: 10px;";
            fila.Cells.Add(celda);
            //local y visitante
            celda = new TableCell();
            celda.Text = "Local";
            fila.Cells.Add(celda);
            celda = new TableCell();
            celda.Text = "Visitante";
            fila.Cells.Add(celda);

            // Sorts by the numeric value of id_fb, so in descending order "10" comes before "9",
            // which is the opposite of string order.
            usuarios = usuarios.OrderByDescending(x => long.Parse(x.id_fb)).ToList();

            foreach (usuario u in usuarios)
            {

                celda = new TableCell();
                myImage = new Image();
                // Spanning three columns places each photo above that user's 1, X and 2 cells in
                // the rows below.
                celda.ColumnSpan = 3;

                myImage.ImageUrl = "http://graph.facebook.com/" + u.id_fb + "/picture";
                myImage.AlternateText = "user photo";
                myImage.Height = 50;
                myImage.Width = 50;
                celda.Style.Value = "padding-right: 3px;";
                celda.Controls.Add(myImage);
                fila.Cells.Add(celda);
            }
            celda = new TableCell();
            celda.Text = "Resultado";
            fila.Cells.Add(celda);
            fila.Style.Value = "text-align: center; font-weight: bold;";

            Table1.Rows.Add(fila);
            string resultadoSt;

            //rellenar imagenes
            foreach (DataSet.GET_QUINIELA_ACTIVA_TODOSRow r in resultado)
            {
                resultadoSt = "";
                fila = new TableRow();
                celda = new TableCell();
                //n partido local y visitnate
                celda.Text = r.n_partido.ToString();
                celda.Style.Value = "text-align: center;";
                fila.Cells.Add(celda);
                celda = new TableCell();
                celda.Text = r.e_local;
                celda.Style.Value = "padding-right: 3px;";
                fila.Cells.Add(celda);
                celda = new TableCell();
                celda.Text = r.e_visitante;
                celda.Style.Value = "padding-right: 2px;";
                fila.Cells.Add(celda);

                // For user i the three cells land at indices 3i, 3i+1 and 3i+2. For example, i=1
                // gives 3, 4 and 5, which is the same layout pintarPronosticos computes from
                // inicio.
                for (int i = 1; i <= usuarios.Count; i++)
                {
                    myImage = new Image();
                    celda = new TableCell();
                    // The IDs must be unique inside the table, so the match number and the
                    // participant index are combined with the option.
                    celda.ID = r.n_partido.ToString() + "_" + i.ToString() + "_1";
                    myImage.ImageUrl = "pics/p_1.png";
                    myImage.Height = 20;
                    myImage.Width = 14;
                    celda.Controls.Add(myImage);
                    fila.Cells.Add(celda);

                    myImage = new Image();
                    celda = new TableCell();
                    celda.ID = r.n_partido.ToString() + "_" + i.ToString() + "_X";
                    myImage.ImageUrl = "pics/p_x.png";
                    myImage.Height = 20;
                    myImage.Width = 14;
                    celda.Controls.Add(myImage);
                    fila.Cells.Add(celda);

                    myImage = new Image();
                    celda = new TableCell();
                    celda.Style.Value = "padding-right: 3px;";
                    celda.ID = r.n_partido.ToString() + "_" + i.ToString() + "_2";
                    myImage.ImageUrl = "pics/p_2.png";
                    myImage.Height = 20;
                    myImage.Width = 14;
                    
                    celda.Controls.Add(myImage);
                    fila.Cells.Add(celda);

                }
                //resultado
                celda = new TableCell();
                // A null result leaves the cell empty, "3" is shown as X, and any other value is
                // shown unchanged.
                if (r.resultado != null)
                {
                    if (r.resultado.Equals("3"))
                    { resultadoSt = "X"; }
                    else
                    {
                        resultadoSt = r.resultado;
                    }
                }
                celda.Text = resultadoSt;
                celda.Style.Value = "text-align: center; font-weight: bold;";

                fila.Cells.Add(celda);

                Table1.Rows.Add(fila);
                // This runs only after all of the row's cells exist, because it reaches into them
                // by index.
                pintarPronosticos(fila, r); 
            }

        }

        private static void pintarPronosticos(TableRow fila, DataSet.GET_QUINIELA_ACTIVA_TODOSRow r)
        {
            // Keys are the fixed participant positions 1 to 8, which the loop below walks in
            // order. Each value is that position's prediction for this match.
            Hashtable hash = new Hashtable();

            //nos ponemos en la posicion de los 3 y hacia abajo.
            hash.Add(8, r.DAVID);
            hash.Add(3, r.FELIPE);
            hash.Add(1, r.JOSE);
            hash.Add(7, r.CHINO);
            hash.Add(5, r.ANTONIO);
            hash.Add(6, r.NIETO);
            hash.Add(4, r.JESUS);
            hash.Add(2, r.LUIS);

            int pronostico;
            int posicion;

            int jugador=1;
            // inicio starts at 3 to skip the number, home and away cells, and grows by 3 per
            // participant.
            int inicio = 3;

            //en cada iteracion cambiaremos de persona.
            while (jugador <= hash.Count)
            {
                //bucle por jugadores
                if (hash[jugador] != null)
                {
                    pronostico = int.Parse( hash[jugador].ToString());

                    //sumamos el desplazamiento segun el pronostico
                    // The value 1 marks the first cell, 3 (draw) marks the middle X cell and 2
                    // marks the third cell. For example, participant 2 with prediction 2 gives
                    // inicio=6 and posicion=8.
                    switch (pronostico)
                    {
                        case 1:
                            posicion = inicio;
                            break;
                        case 2:
                            posicion = inicio + 2;
                            break;
                        case 3:
                            posicion = inicio + 1;
                            break;
                        // Any value other than 1, 2 or 3 is treated like 1 and marks the first
                        // cell.
                        default:
                            posicion = inicio;
                            break;
                    }

                    // Each prediction cell holds exactly one Image, added in dibujarTabla, so
                    // Controls[0] is that image.
                    Image myImage = (Image)fila.Cells[posicion].Controls[0];

                    myImage.ImageUrl = "pics/p_xx.png";
                }


                jugador++;
                inicio += 3;
            }
        }
    }
