/*
 * Tests jornada.aspx through Navegador. QuinielaNueva opens jornada 4 with two users, Clic posts
 * an image-button click and Imagen reads a button's picture. Buttons are named match_column, 15 ×
 * 3 of them. A marked button shows pics/p_xx.png, while unmarked ones in columns 1 and 2 show
 * p_1.png and p_2.png.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Quinielon.Tests
{
    /// <summary>jornada.aspx: los partidos de la quiniela activa, las marcas y los resultados</summary>
    public class JornadaTest
    {
        /// <summary>
        /// 100000002 enters first so it is a user, with a columna, when 100000001 creates the
        /// quiniela; the returned Navegador is 100000001's.
        /// </summary>
        static Navegador QuinielaNueva()
        {
            Datos.SinQuinielas();
            new Navegador().Entrar("home2.aspx", "100000002");
            return new Navegador().Entrar("home2.aspx", "100000001").CrearQuiniela(4);
        }

        static Navegador Clic(Navegador nav, string boton)
        {
            // ASP.NET counts an image button as clicked when its name.x and name.y fields are
            // posted.
            nav.Post(new Dictionary<string, string> { [Navegador.Campo(boton) + ".x"] = "5", [Navegador.Campo(boton) + ".y"] = "5" });
            return nav;
        }

        static string Imagen(Navegador nav, string boton) =>
            Regex.Match(nav.Html, "name=\"" + Regex.Escape(Navegador.Campo(boton)) + "\"[^>]* src=\"([^\"]*)\"").Groups[1].Value;

        [Fact]
        public void MuestraLosPartidosYLosResultadosGuardados()
        {
            var nav = QuinielaNueva();
            Datos.Valor("UPDATE partido SET resultado = '2' WHERE n_partido = 7");
            nav.Get("jornada.aspx");
            Assert.Matches("labJornada\">4<", nav.Html);
            // 15 matches × 3 columns = 45 buttons.
            Assert.Equal(45, Regex.Matches(nav.Html, "type=\"image\"").Count);
            Assert.Equal("pics/p_xx.png", Imagen(nav, "7_2"));
            Assert.Equal("pics/p_1.png", Imagen(nav, "7_1"));

            Datos.SinQuinielas();
            nav.Get("jornada.aspx");
            Assert.EndsWith("/nuevaError.aspx", nav.Url.AbsolutePath);
            Assert.Contains("No hay chiquinielas para rellenar", nav.Html);

            // Without creator 100000001, a quiniela created by 100000002 must show as well.
            Datos.Valor("DELETE FROM usuario WHERE id_fb = $1", "100000001");
            nav = new Navegador().Entrar("home2.aspx", "100000002").CrearQuiniela(4);
            nav.Get("jornada.aspx");
            Assert.Matches("labJornada\">4<", nav.Html);
        }

        [Fact]
        public void UnaMarcaBorraLasOtrasDeSuFilaYSeMantiene()
        {
            var nav = QuinielaNueva();
            nav.Get("jornada.aspx");
            Clic(nav, "1_1");
            Clic(nav, "1_3");
            // After 1_1 then 1_3, only 1_3 stays marked.
            Assert.Equal(new[] { "pics/p_1.png", "pics/p_xx.png", "pics/p_2.png" }, new[] { Imagen(nav, "1_1"), Imagen(nav, "1_3"), Imagen(nav, "1_2") });
            Clic(nav, "2_2");
            Assert.Equal("pics/p_xx.png", Imagen(nav, "1_3"));
            Assert.Equal("pics/p_xx.png", Imagen(nav, "2_2"));
        }

        [Fact]
        public void GuardaLosResultadosCuentaLosAciertosYLosPublica()
        {
            var nav = QuinielaNueva();
            Datos.Valor("UPDATE partido SET pronostico = CASE WHEN n_partido <= 6 THEN '1' ELSE '2' END WHERE columna IN (SELECT id FROM columna WHERE usuario = $1)", "100000002");
            nav.Get("jornada.aspx");
            // Column 1 is marked on matches 1-14 only, so saving must refuse and store no result.
            for (int n = 1; n < 15; n++) Clic(nav, n + "_1");
            nav.Post(new Dictionary<string, string> { [Navegador.Campo("Button1")] = "Guardar resultados" });
            Assert.Contains("Faltan partidos por marcar", nav.Html);
            Assert.Equal(0, Datos.Cuenta("SELECT count(*) FROM partido WHERE resultado IS NOT NULL"));

            // A user row with only id_fb set exists only during the save; the new notices must
            // match the users left after it goes.
            Datos.Valor("INSERT INTO usuario (id_fb) VALUES ('100000005')");
            // Earlier notices are skipped by count.
            int avisos = Datos.Posts().Length;
            Clic(nav, "15_3");
            var guardar = nav.Post(new Dictionary<string, string> { [Navegador.Campo("Button1")] = "Guardar resultados" });
            Datos.Valor("DELETE FROM usuario WHERE id_fb = '100000005'");
            Assert.Equal(HttpStatusCode.OK, guardar.StatusCode);
            Assert.Equal(Datos.Cuenta("SELECT count(*) FROM usuario"), Datos.Posts().Skip(avisos).Count());
            Assert.Equal(Datos.Cuenta("SELECT count(*) FROM usuario"), Datos.Cuenta("SELECT count(*) FROM partido WHERE n_partido = 15 AND resultado = '3'"));
            // Results are 1 on matches 1-14 and 3 on 15, so 100000002's six 1s on matches 1-6
            // score 6; 100000001, whose forecasts the test never sets, scores 0.
            Assert.Equal(6, Datos.Valor("SELECT aciertos FROM columna WHERE usuario = $1", "100000002"));
            Assert.Equal(0, Datos.Valor("SELECT aciertos FROM columna WHERE usuario = $1", "100000001"));
            Assert.Contains("/100000001/apprequests\tResultados: máximo acertante: Usuario100000002 con 6 aciertos", Datos.Posts().Skip(avisos));
        }
    }
}
