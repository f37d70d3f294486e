using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Quinielon.Tests
{
    /// <summary>todos.aspx: los pronosticos de todos bajo la cabecera de cada usuario</summary>
    public class TodosTest
    {
        [Fact]
        public void CadaMarcaQuedaBajoSuUsuarioYElResultadoAlFinal()
        {
            Datos.SinQuinielas();
            new Navegador().Entrar("home2.aspx", "100000003");
            var nav = new Navegador().Entrar("home2.aspx", "100000001").CrearQuiniela(5);
            Datos.Valor("UPDATE partido SET pronostico = '3' WHERE columna IN (SELECT id FROM columna WHERE usuario = $1)", "100000003");
            Datos.Valor("UPDATE partido SET pronostico = '2' WHERE columna IN (SELECT id FROM columna WHERE usuario = $1)", "100000001");
            Datos.Valor("UPDATE partido SET resultado = '3' WHERE n_partido = 1");
            nav.Get("todos.aspx");

            var cabeceras = Regex.Matches(nav.Html, "graph.facebook.com/(\\d+)/picture").Select(m => m.Groups[1].Value).ToList();
            // Headers must run from the highest user id down.
            Assert.Equal(cabeceras.OrderByDescending(long.Parse), cabeceras);
            // Takes the cells after the one holding 1, up to the end of that row.
            var fila = Regex.Match(nav.Html, "<td[^>]*>1</td>(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value;
            var imagenes = Regex.Matches(fila, "src=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            // Each user header owns three images in the row.
            Assert.Equal(cabeceras.Count * 3, imagenes.Count);
            // Pick '3' marks the middle image of its owner's three, and pick '2' marks the last.
            Assert.Equal("pics/p_xx.png", imagenes[3 * cabeceras.IndexOf("100000003") + 1]);
            Assert.Equal("pics/p_xx.png", imagenes[3 * cabeceras.IndexOf("100000001") + 2]);
            // Only these two picks may be marked.
            Assert.Equal(2, imagenes.Count(i => i == "pics/p_xx.png"));
            // Result '3' shows as X in the row's last cell.
            Assert.Matches(">X</td>\\s*$", fila);
        }
    }
}
