/*
 * Drives sign-in through Navegador and checks the database through Datos; codes are account ids,
 * which the Facebook stub names "Usuario<id> Prueba". Repeated entries must create one usuario row
 * yet log every entry, and a code without session state creates no one.
 */
using System.Net;
using Xunit;

namespace Quinielon.Tests
{
    /// <summary>home2.aspx, home.aspx, invitado.aspx, MasterPage.master, aciertos.aspx y nuevaError.aspx</summary>
    public class EntrarTest
    {
        /// <summary>
        /// Counts log rows of one account; the id goes as a long here, while usuario.id_fb is
        /// compared as a string.
        /// </summary>
        const string Logs = "SELECT count(*) FROM \"usuariosLog\" WHERE fb_user_id = $1";

        [Fact]
        public void AltaDaDeAltaUnaSolaVezYApuntaCadaAcceso()
        {
            // Counted first, so rows left by earlier tests don't matter.
            long logs = Datos.Cuenta(Logs, 100000002L);
            var nav = new Navegador().Entrar("home2.aspx", "100000002");
            Assert.Contains("Usuario100000002 Prueba", nav.Html);
            new Navegador().Entrar("home2.aspx", "100000002");
            // Two entries give one user row, holding a token and the email the stub forms from the
            // id.
            Assert.Equal(1, Datos.Cuenta("SELECT count(*) FROM usuario WHERE id_fb = $1 AND token <> '' AND email = $2", "100000002", "usuario100000002@example.com"));
            Assert.Equal(logs + 2, Datos.Cuenta(Logs, 100000002L));
        }

        [Fact]
        public void SinCodigoOSinElStateDeLaSesionNoDaDeAltaANadie()
        {
            long usuarios = Datos.Cuenta("SELECT count(*) FROM usuario");
            new Navegador(seguirRedirecciones: false).Get("home2.aspx");
            // A code sent from a fresh Navegador, which has no session state.
            new Navegador(seguirRedirecciones: false).Get("home2.aspx?code=100000004");
            Assert.Equal(usuarios, Datos.Cuenta("SELECT count(*) FROM usuario"));
        }

        [Fact]
        public void EntradaDeUnUsuarioYDeUnDesconocido()
        {
            // Account 100000009 is not registered by any test, so it is a guest and nothing is
            // logged.
            Assert.EndsWith("/invitado.aspx", new Navegador().Entrar("home.aspx", "100000009").Url.AbsolutePath);
            Assert.Equal(0, Datos.Cuenta(Logs, 100000009L));

            new Navegador().Entrar("home2.aspx", "100000002");
            long logs = Datos.Cuenta(Logs, 100000002L);
            // This bare code must not count as an entry: only the Entrar after it adds to the log.
            new Navegador(seguirRedirecciones: false).Get("home.aspx?code=100000002");
            var nav = new Navegador().Entrar("home.aspx", "100000002");
            Assert.EndsWith("/home.aspx", nav.Url.AbsolutePath);
            Assert.Contains("Usuario100000002 Prueba", nav.Html);
            Assert.Equal(logs + 1, Datos.Cuenta(Logs, 100000002L));
        }

        [Fact]
        public void SinSesionLaPaginaMaestraMandaAIndex()
        {
            var r = new Navegador(seguirRedirecciones: false).Get("aciertos.aspx");
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.EndsWith("/index.aspx", r.Headers.Location.ToString());
        }

        [Fact]
        public void AciertosDeCadaQuinielaDeLaMasNuevaALaMasVieja()
        {
            Datos.SinQuinielas();
            var nav = new Navegador().Entrar("home2.aspx", "100000002");
            Datos.Valor("INSERT INTO quiniela (activa, \"año\", jornada) VALUES (false, 2012, 1), (true, 2012, 2)");
            // Jornada 2 is active; the user's columna scores 3 there and 7 in jornada 1.
            Datos.Valor("INSERT INTO columna (aciertos, quiniela, usuario) SELECT CASE WHEN activa THEN 3 ELSE 7 END, id, $1 FROM quiniela", "100000002");
            foreach (var pagina in new[] { "aciertos.aspx", "home.aspx" })
            {
                nav.Get(pagina);
                Assert.Matches("labJornada\">2<", nav.Html);
                // Newest first: jornada 2 with 3 hits before jornada 1 with 7.
                Assert.Matches("<td>2</td><td>[^<]*2012</td><td>3</td>(.|\\s)*<td>1</td><td>[^<]*2012</td><td>7</td>", nav.Html);
            }
        }

        [Fact]
        public void SinQuinielaActivaLaPaginaDeErrorLoDice()
        {
            Datos.SinQuinielas();
            var nav = new Navegador().Entrar("home2.aspx", "100000002");
            nav.Get("todos.aspx");
            Assert.EndsWith("/nuevaError.aspx", nav.Url.AbsolutePath);
            // Decoded because the accented text can arrive as HTML entities.
            Assert.Contains("No hay chiquinielas para rellenar. Podrías crear una nueva, no?", WebUtility.HtmlDecode(nav.Html));
        }
    }
}
