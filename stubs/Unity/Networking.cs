/*
 * Stand-in for Unity's UnityWebRequest and WWWForm: real HTTP through one shared HttpClient.
 * UNITY_WEB_BASE (or UnityWebRequest.webBase) replaces scheme, host and port of every request,
 * so the game's fixed URLs reach a local server.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
        public byte[] data { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public UnityWebRequest webRequest { get; internal set; }
        /// <summary>True once the HTTP call has finished (successfully or not).</summary>
        public override bool isDone { get { return task != null && task.IsCompleted; } }
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>When set (e.g. http://127.0.0.1:5077), replaces scheme, host and port of every request URL.</summary>
        public static string webBase = Environment.GetEnvironmentVariable("UNITY_WEB_BASE");
        static readonly HttpClient client = new HttpClient();
        static int running;
        /// <summary>Requests still on their way; the host runs frames in real time meanwhile.</summary>
        public static int pending { get { return running; } }

        WWWForm form;
        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string url) { return new UnityWebRequest(url, "GET"); }
        public static UnityWebRequest Post(string url, WWWForm form) { return new UnityWebRequest(url, "POST") { form = form }; }

        /// <summary>The URL actually requested, after the webBase replacement.</summary>
        public static string Rewrite(string url)
        {
            if (string.IsNullOrEmpty(webBase)) return url;
            var b = new Uri(webBase);
            return new UriBuilder(new Uri(url)) { Scheme = b.Scheme, Host = b.Host, Port = b.Port }.Uri.AbsoluteUri;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            System.Threading.Interlocked.Increment(ref running);
            op.task = Task.Run(Run);
            return op;
        }

        async Task Run()
        {
            try
            {
                var msg = new HttpRequestMessage(new HttpMethod(method), Rewrite(url));
                if (form != null) msg.Content = new FormUrlEncodedContent(form.fields);
                using (HttpResponseMessage res = await client.SendAsync(msg))
                {
                    responseCode = (long)res.StatusCode;
                    byte[] body = await res.Content.ReadAsByteArrayAsync();
                    downloadHandler.data = body;
                    downloadHandler.text = System.Text.Encoding.UTF8.GetString(body);
                    if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + res.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
            finally { isDone = true; System.Threading.Interlocked.Decrement(ref running); }
        }

        public void Dispose() { }
    }
}
