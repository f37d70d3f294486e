using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quinielon.Tests
{
    /// <summary>
    /// Un navegador sin JavaScript: guarda la cookie de sesion, sigue las redirecciones y
    /// reenvia los campos ocultos de la ultima pagina (__VIEWSTATE...) en cada postback.
    /// </summary>
    public class Navegador
    {
        public const string Sitio = "http://127.0.0.1:8080/";
        readonly CookieContainer cookies = new CookieContainer();
        readonly HttpClient http;
        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public string Sesion => cookies.GetCookies(new Uri(Sitio))["ASP.NET_SessionId"].Value;

        public Navegador(bool seguirRedirecciones = true)
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = seguirRedirecciones })
            { BaseAddress = new Uri(Sitio) };
        }

        /// <summary>Nombre en el formulario de un control de la pagina de contenido.</summary>
        public static string Campo(string id) => "ctl00$ContentPlaceHolder1$" + id;

        public HttpResponseMessage Get(string ruta) => Guardar(http.GetAsync(ruta).Result);

        /// <summary>Envia el formulario de la pagina actual con los campos dados, como un clic.</summary>
        public HttpResponseMessage Post(IDictionary<string, string> campos)
        {
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var c in campos) form[c.Key] = c.Value;
            return Guardar(http.PostAsync(Url, new FormUrlEncodedContent(form)).Result);
        }

        /// <summary>Crea una quiniela en nueva.aspx con la jornada dada (1 a 10) y los equipos Local1..15, Visitante1..15.</summary>
        public Navegador CrearQuiniela(int jornada)
        {
            Get("nueva.aspx");
            var campos = new Dictionary<string, string> { [Campo("DropDownList1")] = jornada.ToString(), [Campo("Button1")] = "Crear chiquiniela" };
            for (int i = 1; i <= 30; i++) campos[Campo("TextBox" + i)] = (i % 2 == 1 ? "Local" : "Visitante") + (i + 1) / 2;
            Post(campos);
            return this;
        }

        /// <summary>Entra con la cuenta de Facebook que nombra el codigo (home2 la da de alta),
        /// con el state que index.aspx manda al dialogo de Facebook y este devuelve.</summary>
        public Navegador Entrar(string pagina, string cuenta)
        {
            var dialogo = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false })
                .GetAsync(Sitio + "index.aspx").Result.Headers.Location;
            Get(pagina + "?code=" + cuenta + "&state=" + Regex.Match(dialogo.Query, "state=(\\w+)").Groups[1].Value);
            return this;
        }

        HttpResponseMessage Guardar(HttpResponseMessage r)
        {
            Html = r.Content.ReadAsStringAsync().Result;
            Url = r.RequestMessage.RequestUri;
            return r;
        }
    }

    /// <summary>La base de datos del sitio y el registro del sustituto de Facebook.</summary>
    public static class Datos
    {
        const string Conexion = "Host=127.0.0.1;Port=5433;Database=quinielon;Username=postgres";

        public static object Valor(string sql, params object[] valores)
        {
            using var con = new NpgsqlConnection(Conexion);
            con.Open();
            using var cmd = new NpgsqlCommand(sql, con);
            foreach (var v in valores) cmd.Parameters.Add(new NpgsqlParameter { Value = v });
            return cmd.ExecuteScalar();
        }

        public static long Cuenta(string sql, params object[] valores) => Convert.ToInt64(Valor(sql, valores));

        /// <summary>Borra las quinielas para empezar sin ninguna activa.</summary>
        public static void SinQuinielas() => Valor("DELETE FROM partido; DELETE FROM columna; DELETE FROM quiniela");

        /// <summary>Lineas que el sustituto de Facebook apunto (ruta, tabulador, mensaje).</summary>
        public static string[] Posts()
        {
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "chiquiniela.csproj"))) dir = Path.GetDirectoryName(dir);
            var fichero = Path.Combine(dir, "App_Data", "facebook.log");
            return File.Exists(fichero) ? File.ReadAllLines(fichero) : new string[0];
        }
    }
}
