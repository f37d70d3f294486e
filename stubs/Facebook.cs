// Stand-in for the Facebook C# SDK and the Facebook service, in process and without network:
// it signs in the account that the OAuth code names and records every Post in the file that the
// Web.config setting "Facebook.Registro" names (one line: path, tab, message).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;

namespace Facebook
{
    public class FacebookOAuthClient
    {
        public string AppId { get; set; }
        public string AppSecret { get; set; }
        public Uri RedirectUri { get; set; }

        public object GetApplicationAccessToken()
        {
            var result = new Dictionary<string, object>();
            result["access_token"] = AppId + "|" + AppSecret;
            return result;
        }

        // The code that the OAuth dialog hands back is the account's numeric id.
        public object ExchangeCodeForAccessToken(string code)
        {
            long id;
            if (!long.TryParse(code, out id))
                throw new FacebookOAuthException("(OAuthException) Invalid verification code format.");
            var result = new Dictionary<string, object>();
            result["access_token"] = FacebookClient.UserTokenPrefix + id;
            return result;
        }
    }

    public class FacebookOAuthException : Exception
    {
        public FacebookOAuthException(string message) : base(message) { }
    }

    public class FacebookClient
    {
        internal const string UserTokenPrefix = "usuario|";
        private readonly string accessToken;

        public FacebookClient(string accessToken)
        {
            this.accessToken = accessToken;
        }

        public object Get(string path)
        {
            CheckToken();
            // Only "/me" with a user token is answered, and the profile is made up from the id,
            // whereas the Graph API serves many paths and real profile data.
            if (path != "/me" || !accessToken.StartsWith(UserTokenPrefix))
                throw new FacebookOAuthException("(OAuthException) An active access token must be used to query information about the current user.");
            string id = accessToken.Substring(UserTokenPrefix.Length);
            var me = new Dictionary<string, object>();
            me["id"] = id;
            me["name"] = "Usuario" + id + " Prueba";
            me["first_name"] = "Usuario" + id;
            me["email"] = "usuario" + id + "@example.com";
            return me;
        }

        public object Post(string path, IDictionary<string, object> parameters)
        {
            CheckToken();
            string file = ConfigurationManager.AppSettings["Facebook.Registro"];
            if (HttpRuntime.AppDomainAppPath != null)
                file = Path.Combine(HttpRuntime.AppDomainAppPath, file);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            object message;
            parameters.TryGetValue("message", out message);
            lock (typeof(FacebookClient))
                File.AppendAllText(file, path + "\t" + message + "\n");
            var result = new Dictionary<string, object>();
            // The id is a random GUID, not an id returned by Facebook.
            result["id"] = Guid.NewGuid().ToString("N");
            return result;
        }

        private void CheckToken()
        {
            if (string.IsNullOrEmpty(accessToken))
                throw new FacebookOAuthException("(OAuthException) An access token is required to request this resource.");
        }
    }
}
