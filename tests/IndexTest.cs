/*
 * Checks that index.aspx sends a 302 to the Facebook OAuth dialog carrying, as client_id, the
 * appId stored for the 'chiquiniela' app.
 */
using System.Net;
using Xunit;

namespace Quinielon.Tests
{
    public class IndexTest
    {
        [Fact]
        public void RedirigeAlDialogoOAuthConElAppIdDeLaBaseDeDatos()
        {
            var appId = (string)Datos.Valor("SELECT \"appId\" FROM \"facebookApp\" WHERE detalle = 'chiquiniela'");
            var r = new Navegador(seguirRedirecciones: false).Get("index.aspx");
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.StartsWith("https://www.facebook.com/dialog/oauth?client_id=" + appId + "&", r.Headers.Location.ToString());
        }
    }
}
