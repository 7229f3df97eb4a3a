// Stand-in of the game server and the geocoder, so the plug-in can be tried and tested on this
// machine: one HttpListener on 127.0.0.1. Users are kept in memory; register refuses a taken
// name, login a wrong password. The geocoder computes its addresses from the coordinates.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ApiServer
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly ConcurrentDictionary<string, Dictionary<string, string>> users = new ConcurrentDictionary<string, Dictionary<string, string>>();

        public Server(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                object reply;
                if (path.EndsWith("/user/register"))
                    reply = Register(ReadForm(context.Request));
                else if (path.EndsWith("/user/login"))
                    reply = Login(ReadForm(context.Request));
                else if (path == "/maps/api/geocode/json")
                    reply = Geocode(context.Request.QueryString["latlng"]);
                else
                {
                    context.Response.StatusCode = 404;
                    reply = Failure(null, "No such path: " + path);
                }
                byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return form;
        }

        object Register(Dictionary<string, string> form)
        {
            string username = form.GetValueOrDefault("username", "");
            if (username.Length == 0 || form.GetValueOrDefault("password", "").Length == 0)
                return Failure(null, "A username and a password are needed.");
            if (!users.TryAdd(username.ToLowerInvariant(), form))
                return Failure("username_taken", "The username " + username + " is taken.");
            return Signed(form, "Welcome, " + username + ".");
        }

        object Login(Dictionary<string, string> form)
        {
            Dictionary<string, string> user;
            if (!users.TryGetValue(form.GetValueOrDefault("username", "").ToLowerInvariant(), out user)
                || user["password"] != form.GetValueOrDefault("password"))
                return Failure("wrong_password", "Wrong username or password.");
            return Signed(user, "Logged in.");
        }

        static object Failure(string code, string message)
        {
            return new Dictionary<string, object> { { "success", false }, { "message", message }, { "error_code", code } };
        }

        static object Signed(Dictionary<string, string> user, string message)
        {
            return new Dictionary<string, object>
            {
                { "success", true },
                { "message", message },
                { "error_code", null },
                { "session", Guid.NewGuid().ToString() },
                { "username", user["username"] },
                { "email", user.GetValueOrDefault("email", "") },
                { "nick_name", user.GetValueOrDefault("nick_name", user["username"]) },
                { "gender", user.GetValueOrDefault("gender", "other") },
                { "vip", "standard" },
                { "country_code", user.GetValueOrDefault("country_code", "") }
            };
        }

        /// <summary>
        /// Two results for "LAT,LNG": the point itself, then the whole-degree area around it.
        /// </summary>
        static object Geocode(string latLng)
        {
            string[] parts = (latLng ?? "").Split(',');
            double lat, lng;
            if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
                return new { results = new object[0], status = "INVALID_REQUEST" };
            // A real reverse geocoder looks places up, but this stub only formats the coordinates.
            // For example, "10.5,-20.25" gives the point "10.5000 N, 20.2500 W" and the truncated
            // area "10 N, 20 W".
            string point = Degrees(lat, "N", "S", "0.0000") + ", " + Degrees(lng, "E", "W", "0.0000");
            string area = Degrees(Math.Truncate(lat), "N", "S", "0") + ", " + Degrees(Math.Truncate(lng), "E", "W", "0");
            return new
            {
                results = new object[]
                {
                    new { address_components = new[] { new { long_name = point, types = new[] { "point" } } }, formatted_address = "Point " + point },
                    new { address_components = new[] { new { long_name = area, types = new[] { "area" } } }, formatted_address = "Area " + area }
                },
                status = "OK"
            };
        }

        static string Degrees(double value, string positive, string negative, string format)
        {
            return Math.Abs(value).ToString(format, CultureInfo.InvariantCulture) + " " + (value < 0 ? negative : positive);
        }
    }
}
