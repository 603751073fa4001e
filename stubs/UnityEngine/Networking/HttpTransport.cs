// Stand-in of the Unity engine: the real HTTP under WWW and UnityWebRequest. When GAME_SERVER_URL
// is set, an absolute http(s) URL's scheme://host[:port] is replaced by it (the rest stays).
// file:// URLs and plain paths read the local file. The answer lands at the start of a frame: a
// request started before a frame has its answer (or its failure) when that frame runs, so frames
// stay the measure of time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class HttpResult
    {
        public long StatusCode;
        public string StatusLine;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        public byte[] Body = new byte[0];
        public string NetworkError;     // set when no HTTP answer came
    }

    internal static class HttpTransport
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = Timeout.InfiniteTimeSpan };
        static readonly List<KeyValuePair<Task<HttpResult>, Action<HttpResult>>> s_InFlight = new List<KeyValuePair<Task<HttpResult>, Action<HttpResult>>>();

        /// <summary>How long, in real time, a frame waits at most for the requests started before it.</summary>
        static readonly TimeSpan FrameWait = TimeSpan.FromSeconds(30);

        public static string Redirect(string url)
        {
            var server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(server) || url == null) return url;
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return url;
            int start = url.IndexOf("://", StringComparison.Ordinal) + 3;
            int end = url.IndexOfAny(new[] { '/', '?', '#' }, start);
            return server.TrimEnd('/') + (end < 0 ? "" : url.Substring(end));
        }

        /// <summary>Starts the request; landed is called on the main thread, at the start of a frame, with the answer.</summary>
        public static void Send(string method, string url, IDictionary<string, string> headers, byte[] body, string contentType, int timeoutSeconds, CancellationToken cancel, Action<HttpResult> landed)
        {
            var copy = headers == null ? null : new Dictionary<string, string>(headers);
            var task = Task.Run(() => SendCore(method, url, copy, body, contentType, timeoutSeconds, cancel));
            lock (s_InFlight) s_InFlight.Add(new KeyValuePair<Task<HttpResult>, Action<HttpResult>>(task, landed));
        }

        /// <summary>Called by the frame loop at the start of a frame: waits for the requests in flight and hands over their answers.</summary>
        internal static void LandRequests()
        {
            KeyValuePair<Task<HttpResult>, Action<HttpResult>>[] pending;
            lock (s_InFlight) pending = s_InFlight.ToArray();
            if (pending.Length == 0) return;
            try { Task.WaitAll(pending.Select(p => (Task)p.Key).ToArray(), FrameWait); }
            catch (AggregateException) { }
            foreach (var p in pending)
            {
                if (!p.Key.IsCompleted) continue;
                lock (s_InFlight) s_InFlight.Remove(p);
                try { p.Value(p.Key.Result); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void Forget()
        {
            lock (s_InFlight) s_InFlight.Clear();
        }

        static async Task<HttpResult> SendCore(string method, string url, IDictionary<string, string> headers, byte[] body, string contentType, int timeoutSeconds, CancellationToken cancel)
        {
            var result = new HttpResult();
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://"))
                {
                    var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(new Uri(url).LocalPath) : url;
                    if (!File.Exists(path))
                    {
                        result.NetworkError = "Cannot connect to destination host";
                        return result;
                    }
                    result.Body = File.ReadAllBytes(path);
                    result.StatusCode = 200;
                    return result;
                }
                var target = Redirect(url);
                using (var message = new HttpRequestMessage(new HttpMethod(method), target))
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel))
                {
                    if (timeoutSeconds > 0) timeout.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
                    if (body != null)
                    {
                        message.Content = new ByteArrayContent(body);
                        if (!string.IsNullOrEmpty(contentType)) message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    if (headers != null)
                        foreach (var h in headers)
                        {
                            if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase) && message.Content != null)
                            {
                                message.Content.Headers.Remove("Content-Type");
                                message.Content.Headers.TryAddWithoutValidation("Content-Type", h.Value);
                            }
                            else if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value))
                                message.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    using (var response = await s_Client.SendAsync(message, timeout.Token).ConfigureAwait(false))
                    {
                        result.StatusCode = (long)response.StatusCode;
                        result.StatusLine = "HTTP/" + response.Version.ToString(2) + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        foreach (var h in response.Headers.Concat(response.Content.Headers))
                            result.Headers[h.Key] = string.Join(", ", h.Value);
                        result.Body = await response.Content.ReadAsByteArrayAsync(timeout.Token).ConfigureAwait(false);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                result.NetworkError = cancel.IsCancellationRequested ? "Request aborted" : "Request timeout";
            }
            catch (HttpRequestException e)
            {
                result.NetworkError = e.InnerException?.Message ?? e.Message;
                if (string.IsNullOrEmpty(result.NetworkError)) result.NetworkError = "Cannot connect to destination host";
            }
            catch (Exception e)
            {
                result.NetworkError = e.Message;
            }
            return result;
        }
    }
}
