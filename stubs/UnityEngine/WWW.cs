// Stand-in of the Unity engine's WWW and WWWForm: real HTTP through HttpClient, file:// read from
// disk. WWW_ORIGIN (e.g. http://127.0.0.1:8080) replaces the scheme, host and port of every
// http(s) URL, which points the code's fixed hosts at this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value));
        }

        /// <summary>The form, url-encoded.</summary>
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); }
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        readonly Task task;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            task = Fetch(url, form);
        }

        public string text { get; private set; } = "";
        public string error { get; private set; }

        public bool isDone
        {
            get { return task.IsCompleted; }
        }

        /// <summary>Cancels the request if it is still running.</summary>
        public void Dispose()
        {
            cancel.Cancel();
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    text = await File.ReadAllTextAsync(uri.LocalPath);
                    return;
                }
                string origin = Environment.GetEnvironmentVariable("WWW_ORIGIN");
                if (!string.IsNullOrEmpty(origin))
                    uri = new Uri(origin.TrimEnd('/') + uri.PathAndQuery);
                HttpResponseMessage reply = form == null ? await client.GetAsync(uri, cancel.Token)
                    : await client.PostAsync(uri, new ByteArrayContent(form.data) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } }, cancel.Token);
                text = await reply.Content.ReadAsStringAsync();
                if (!reply.IsSuccessStatusCode)
                    error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
