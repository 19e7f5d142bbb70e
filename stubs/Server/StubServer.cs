// Stand-in for the game's auth and backend servers. Routes on the last path segment; app errors are
// HTTP 200 with "code":400 (HttpsMgr drops non-2xx bodies); unknown paths are HTTP 404.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace StubServers
{
    public sealed class StubServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port;
        StubServer(int port) { Port = port; }

        // port 0 = pick a free port
        public static StubServer Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var s = new StubServer(port);
            s.listener.Prefixes.Add(s.BaseUrl + "/");
            s.listener.Start();
            Task.Run(s.Run);
            return s;
        }

        async Task Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            try
            {
                var req = ctx.Request;
                string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] bytes = Encoding.UTF8.GetBytes(Handle(req.HttpMethod, req.Url.AbsolutePath, req.Url.Query, body, out int status));
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch { ctx.Response.StatusCode = 500; }
            finally { try { ctx.Response.Close(); } catch { } }
        }

        // Answers one request without HTTP (also usable from tests).
        public static string Handle(string method, string path, string query, string body, out int status)
        {
            status = 200;
            NameValueCollection q = HttpUtility.ParseQueryString(query ?? "");
            string last = (path ?? "").TrimEnd('/');
            last = last.Substring(last.LastIndexOf('/') + 1);
            switch (last)
            {
                case "AntiAddictionCertSimple":
                    NameValueCollection f = method == "POST" ? HttpUtility.ParseQueryString(body ?? "") : new NameValueCollection();
                    string name = f["name"], id = f["idcard"];
                    if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id))
                        return "{\"code\":400,\"msg\":\"name and idcard are required\"}";
                    string why = CheckIdentity(name, id, DateTime.Today, out bool cert, out bool adult);
                    return "{\"code\":200,\"msg\":\"" + (why ?? "ok") + "\",\"data\":{\"is_cert\":" + B(cert) + ",\"is_adult\":" + B(adult) + "}}";
                case "getLoginSwitch":
                    return "{\"code\":200,\"data\":{\"realname_switch\":1}}";
                case "getNewSwitch":
                    if (!int.TryParse(q["id"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
                        return "{\"code\":400,\"error\":\"bad id\"}";
                    return "{\"code\":200,\"data\":{\"id\":" + n.ToString(CultureInfo.InvariantCulture) +
                        ",\"product_name\":\"game\",\"switch\":1,\"time_switch\":\"0\",\"rate\":\"1\",\"show_rate\":\"1\"," +
                        "\"show_limit\":1,\"area\":\"\",\"is_free\":0,\"is_hide\":0,\"interval\":0,\"close_counts\":0," +
                        "\"ad_switch\":1,\"ad_area\":\"\"}}";
                case "statisticMixData":
                    if (string.IsNullOrEmpty(q["uniqid"]) || string.IsNullOrEmpty(q["devid"]))
                        return "{\"code\":400,\"msg\":\"uniqid and devid are required\"}";
                    return "{\"code\":200,\"msg\":\"ok\"}";
                default:
                    status = 404;
                    return "{\"error\":\"not found\"}";
            }
        }

        static string B(bool b) => b ? "true" : "false";

        static readonly int[] Weights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

        // Returns null if certified, else a short reason.
        public static string CheckIdentity(string name, string id, DateTime today, out bool cert, out bool adult)
        {
            cert = adult = false;
            if (!Regex.IsMatch(name, @"^[\u4E00-\u9FA5]{2,}$")) return "bad name";
            id = id.ToUpperInvariant();
            if (!Regex.IsMatch(id, @"^[0-9]{17}[0-9X]$")) return "bad id format";
            if (!DateTime.TryParseExact(id.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime birth)
                || birth > today.Date) return "bad birth date";
            int sum = 0;
            for (int i = 0; i < 17; i++) sum += (id[i] - '0') * Weights[i];
            if (id[17] != "10X98765432"[sum % 11]) return "bad check digit";
            cert = true;
            adult = birth.AddYears(18) <= today.Date;
            return null;
        }

        public void Dispose() { try { listener.Close(); } catch { } }
    }
}
