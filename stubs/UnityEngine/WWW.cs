// Stand-in of the Unity engine (not Unity): WWW fetches http(s) and file URLs for real, with HttpClient, and a
// coroutine that yields it waits until it is done, as in Unity at least until the next frame. A server's answer other
// than 2xx is an error, "404 Not Found".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private static int fetching;
        private volatile bool done;
        private readonly int startFrame = Time.frameCount;
        private long received;
        private long length = -1;

        public string url { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Interlocked.Increment(ref fetching);
            Task.Run(() => Fetch(postData, headers));
        }

        /// <summary>Whether any fetch is under way: the frame loop then gives it time.</summary>
        internal static bool IsFetching
        {
            get { return fetching > 0; }
        }

        public bool isDone
        {
            get { return done; }
        }

        public override bool keepWaiting
        {
            get { return !done || Time.frameCount == startFrame; }
        }

        public float progress
        {
            get { return done ? 1f : (length > 0) ? (float)received / length : 0f; }
        }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }

        private async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    bytes = await File.ReadAllBytesAsync(uri.LocalPath);
                    return;
                }
                HttpRequestMessage request = new HttpRequestMessage((postData == null) ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                }
                foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
                {
                    request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    length = response.Content.Headers.ContentLength ?? -1;
                    MemoryStream body = new MemoryStream();
                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    {
                        byte[] buffer = new byte[8192];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            body.Write(buffer, 0, n);
                            received += n;
                        }
                    }
                    bytes = body.ToArray();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                done = true;
                Interlocked.Decrement(ref fetching);
            }
        }

        public void Dispose()
        {
        }
    }
}
