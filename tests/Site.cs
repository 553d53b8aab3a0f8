using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace eTimeMate.Tests
{
    // Drives the running site as a browser does: one cookie jar, redirects followed,
    // postbacks carrying the page's hidden fields.
    public class Browser
    {
        /// <summary>
        /// Paths are appended directly, so ETM_URL must end with a slash.
        /// </summary>
        public static readonly string Root = System.Environment.GetEnvironmentVariable("ETM_URL") ?? "http://127.0.0.1:8080/";
        /// <summary>
        /// One cookie jar per Browser keeps the login session across requests.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true });
        public string Html { get; private set; }
        public string Url { get; private set; }

        public string Get(string path)
        {
            var response = client.GetAsync(Root + path).Result;
            // The final address after redirects, used to resolve the form action in Post.
            Url = response.RequestMessage.RequestUri.ToString();
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        // Posts the current page back: its hidden fields, the given control values and, for a
        // button, its name as the submitting control (or __EVENTTARGET for a link postback).
        public string Post(Dictionary<string, string> values, string button = null, string eventTarget = null, string eventArgument = "")
        {
            // Hidden fields come from the page last loaded, so Post always follows a Get or
            // another Post. A repeated name throws.
            var fields = Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>")
                .Select(m => (Name: Attr(m.Value, "name"), Value: WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "")))
                .Where(f => f.Name != null).ToDictionary(f => f.Name, f => f.Value);
            // Given values override the page's hidden ones.
            foreach (var kv in values) fields[kv.Key] = kv.Value;
            // ASP.NET detects the clicked button by its name being present, so the value is
            // arbitrary.
            if (button != null) fields[button] = "x";
            if (eventTarget != null) { fields["__EVENTTARGET"] = eventTarget; fields["__EVENTARGUMENT"] = eventArgument; }
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
            // A relative action resolves against the current page's address.
            var target = new System.Uri(new System.Uri(Url), WebUtility.HtmlDecode(action));
            var response = client.PostAsync(target, new FormUrlEncodedContent(fields)).Result;
            Url = response.RequestMessage.RequestUri.ToString();
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        // The name attribute of the first control whose id or name ends with the given id.
        public string Name(string id)
        {
            var m = Regex.Match(Html, "<(input|select|textarea)[^>]*name=\"([^\"]*" + Regex.Escape(id) + ")\"");
            // With no match the id itself is returned, so plain control names work unchanged.
            return m.Success ? m.Groups[2].Value : id;
        }

        private static string Attr(string tag, string name)
        {
            // Returns null when the attribute is absent. The value comes back HTML-encoded.
            var m = Regex.Match(tag, name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        // Behind the licence and trial check: the test copy of the site holds TestLogin.ashx,
        // which logs the administrator in through LoginManagement.UserLogin.
        public static Browser Admin()
        {
            var browser = new Browser();
            // The response sets the session cookie that every later request carries.
            browser.Get("TestLogin.ashx");
            return browser;
        }
    }

    /// <summary>
    /// Test parallelization is off for the assembly, because every test shares this one database.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// AllowUserVariables lets statements use @ variables.
        /// </summary>
        public const string ConnectionString = "Server=127.0.0.1;Port=3307;Database=etimemate_test;User ID=etimemate;Password=etimemate;AllowUserVariables=true";

        public static object Scalar(string sql)
        {
            // A new connection per call with no transaction, so each statement stands on its own.
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return new MySqlCommand(sql, connection).ExecuteScalar();
        }

        public static void Execute(string sql)
        {
            using var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            new MySqlCommand(sql, connection).ExecuteNonQuery();
        }
    }
}
