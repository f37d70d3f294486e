/*
 * Tests nueva.aspx end to end against the running site. The team autocompletion page method is
 * called directly with JSON. Quiniela creation is driven through Navegador form posts and checked
 * both in the database and in the facebook.log lines. A headless Chromium exercises the
 * client-side suggestions and validators. The creation tests first empty the quiniela tables so
 * that no quiniela is active.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace Quinielon.Tests
{
    /// <summary>nueva.aspx: el autocompletado de equipos y la creacion de una quiniela</summary>
    public class NuevaTest
    {
        /// <summary>
        /// Counts every quiniela, active or not, so it shows whether a creation was refused.
        /// </summary>
        const string Quinielas = "SELECT count(*) FROM quiniela";

        [Fact]
        public void ElMetodoDePaginaDaLosEquiposQueContienenElTexto()
        {
            // This is the body an ASP.NET AJAX page method expects. "lla" starts neither expected
            // team, so the lookup matches anywhere in the name.
            var json = new StringContent("{\"prefixText\":\"lla\",\"count\":10,\"contextKey\":\"\"}", Encoding.UTF8, "application/json");
            var r = new HttpClient().PostAsync(Navegador.Sitio + "nueva.aspx/GetCompletionList", json).Result.Content.ReadAsStringAsync().Result;
            // Page methods wrap their result in a "d" property, and sorting keeps the check
            // independent of the server's order.
            var equipos = System.Text.Json.JsonDocument.Parse(r).RootElement.GetProperty("d").EnumerateArray().Select(e => e.GetString()).OrderBy(e => e);
            Assert.Equal(new[] { "Sevilla", "Valladolid" }, equipos);
        }

        [Fact]
        public void SinQuinielaSeCreaConUnaColumnaPorUsuarioYSeAvisaATodos()
        {
            Datos.SinQuinielas();
            // A second account signs in, which registers it through home2, so creation has more
            // than one user to give a column to and to notify.
            new Navegador().Entrar("home2.aspx", "100000002");
            var nav = new Navegador().Entrar("home2.aspx", "100000001");
            // Keeps the log length now, so only the notices written by this creation are checked
            // below.
            int avisos = Datos.Posts().Length;
            nav.CrearQuiniela(3);
            Assert.EndsWith("/nuevaSuccess.aspx", nav.Url.AbsolutePath);
            Assert.Equal(1, Datos.Cuenta("SELECT count(*) FROM quiniela WHERE activa AND \"año\" = 2012 AND jornada = 3"));
            long usuarios = Datos.Cuenta("SELECT count(*) FROM usuario");
            Assert.Equal(usuarios, Datos.Cuenta("SELECT count(DISTINCT usuario) FROM columna"));
            Assert.Equal(usuarios * 15, Datos.Cuenta("SELECT count(*) FROM partido"));
            // The last text box pair, TextBox29 and TextBox30, gives match 15 as Local15 against
            // Visitante15.
            Assert.Equal(usuarios, Datos.Cuenta("SELECT count(*) FROM partido WHERE n_partido = 15 AND e_local = 'Local15' AND e_visitante = 'Visitante15'"));
            var nuevos = Datos.Posts().Skip(avisos).ToList();
            Assert.Equal(usuarios, nuevos.Count);
            // Each log line is a path, a tab and a message, and user 100000002 gets an app
            // request.
            Assert.Contains("/100000002/apprequests\tYa está disponible la nueva chiquiniela de esta jornada", nuevos);
        }

        [Fact]
        public void LaActivaSinAciertosNoSeCierraYConAciertosSi()
        {
            Datos.SinQuinielas();
            var nav = new Navegador().Entrar("home2.aspx", "100000001").CrearQuiniela(1);
            // This is refused because the active jornada 1 has no aciertos yet.
            nav.CrearQuiniela(2);
            Assert.EndsWith("/nuevaError.aspx", nav.Url.AbsolutePath);
            Assert.Contains("Para poder crear una quiniela nueva es necesario poner los resultados de la actual.", nav.Html);
            Assert.Equal(1, Datos.Cuenta(Quinielas));

            // Setting aciertos on every column lets the next creation close jornada 1.
            Datos.Valor("UPDATE columna SET aciertos = 4");
            nav.CrearQuiniela(2);
            Assert.EndsWith("/nuevaSuccess.aspx", nav.Url.AbsolutePath);
            // Only the new jornada stays active, and the old row is kept, making two in total.
            Assert.Equal(2, Datos.Valor("SELECT jornada FROM quiniela WHERE activa"));
            Assert.Equal(2, Datos.Cuenta(Quinielas));
        }

        [Fact]
        public void EnElNavegadorSeOfrecenEquiposYUnaCasillaVaciaNoDejaCrear()
        {
            Datos.SinQuinielas();
            var opciones = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            opciones.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--no-first-run");
            // The browser and driver come from fixed system paths, and the flags keep them
            // headless, off the GPU and off the network.
            using var chrome = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), opciones);
            var espera = new WebDriverWait(chrome, TimeSpan.FromSeconds(10));
            // Chromium sin red no llega al dialogo de Facebook: entra con la sesion de un Navegador
            chrome.Navigate().GoToUrl(Navegador.Sitio + "invitado.aspx");
            // Selenium only sets a cookie for the page currently loaded, which is why
            // invitado.aspx is visited first.
            chrome.Manage().Cookies.AddCookie(new Cookie("ASP.NET_SessionId", new Navegador().Entrar("home2.aspx", "100000001").Sesion));
            chrome.Navigate().GoToUrl(Navegador.Sitio + "nueva.aspx");

            chrome.FindElement(By.Name(Navegador.Campo("TextBox1"))).SendKeys("Real");
            // Suggestions arrive asynchronously, and typing "Real" must yield exactly two of them
            // within the ten second wait.
            espera.Until(d => d.FindElements(By.CssSelector("ul.autocomplete_completionListElement li")).Count == 2);
            chrome.FindElements(By.CssSelector("ul.autocomplete_completionListElement li")).First(li => li.Text == "Real Sociedad").Click();
            Assert.Equal("Real Sociedad", chrome.FindElement(By.Name(Navegador.Campo("TextBox1"))).GetAttribute("value"));

            // Fills TextBox2 to TextBox29 and leaves TextBox30 empty on purpose.
            for (int i = 2; i < 30; i++) chrome.FindElement(By.Name(Navegador.Campo("TextBox" + i))).SendKeys("Equipo" + i);
            chrome.FindElement(By.Name(Navegador.Campo("Button1"))).Click();
            // The click raises a JavaScript dialog that must be accepted before the driver can go
            // on.
            chrome.SwitchTo().Alert().Accept();
            Assert.EndsWith("/nueva.aspx", chrome.Url);
            // The empty TextBox30 trips its required field validator, so the page stays put and no
            // quiniela is stored.
            Assert.True(chrome.FindElement(By.Id("ctl00_ContentPlaceHolder1_RequiredFieldValidator30")).Displayed);
            Assert.Equal(0, Datos.Cuenta(Quinielas));
        }
    }
}
