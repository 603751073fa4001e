// Stand-in of the Unity engine: UnityWebRequest with its download and upload handlers, real HTTP
// through HttpTransport. The answer lands at the start of a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbDELETE = "DELETE";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        CancellationTokenSource m_Cancel;
        UnityWebRequestAsyncOperation m_Operation;
        HttpResult m_Result;
        bool m_Disposed;

        public UnityWebRequest() { method = kHttpVerbGET; }
        public UnityWebRequest(string url) : this() { this.url = url; }
        public UnityWebRequest(Uri uri) : this(uri.AbsoluteUri) { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone => m_Result != null;
        public bool isModifiable => m_Operation == null;
        public bool isNetworkError => m_Result?.NetworkError != null;
        public bool isHttpError => m_Result != null && m_Result.NetworkError == null && m_Result.StatusCode >= 400;
        /// <summary>
        /// Progress here is 0 until the answer lands and then jumps straight to 1, unlike Unity,
        /// which reports partial progress while the body downloads.
        /// </summary>
        public float downloadProgress => isDone ? 1f : (m_Operation == null ? -1f : 0f);
        [Obsolete] public bool isError => isNetworkError;

        /// <summary>
        /// This getter never gives DataProcessingError, unlike Unity, which gives it when the
        /// download handler fails to process the received data.
        /// </summary>
        public Result result
        {
            get
            {
                if (m_Result == null) return Result.InProgress;
                if (isNetworkError) return Result.ConnectionError;
                if (isHttpError) return Result.ProtocolError;
                return Result.Success;
            }
        }

        public string error
        {
            get
            {
                if (m_Result == null) return null;
                if (m_Result.NetworkError != null) return m_Result.NetworkError;
                if (m_Result.StatusCode >= 400) return m_Result.StatusLine ?? ("HTTP/1.1 " + m_Result.StatusCode);
                return null;
            }
        }

        /// <summary>
        /// An empty name is stored here without a check, unlike Unity, which rejects a null or
        /// empty header name with an ArgumentException.
        /// </summary>
        public void SetRequestHeader(string name, string value)
        {
            if (!isModifiable) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            m_Headers[name] = value;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent. You cannot send it again.");
            if (m_Disposed) throw new ObjectDisposedException(nameof(UnityWebRequest));
            m_Operation = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            var body = uploadHandler?.data;
            var contentType = uploadHandler?.contentType;
            HttpTransport.Send(method, url, m_Headers, body, contentType, timeout, m_Cancel.Token, Land);
            return m_Operation;
        }

        [Obsolete] public AsyncOperation Send() { return SendWebRequest(); }

        void Land(HttpResult r)
        {
            if (m_Result != null) return;
            m_Result = r;
            if (r.NetworkError == null) downloadHandler?.Receive(r.Body, r.Headers);
            m_Operation.SetDone();
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (m_Result == null) m_Cancel?.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }

        // ---- the ready-made requests ----
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Get(Uri uri) { return Get(uri.AbsoluteUri); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData) { contentType = "application/octet-stream" });
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return Put(uri, Encoding.UTF8.GetBytes(bodyData)); }

        /// <summary>The string is URL-encoded and sent as a form, as Unity does.</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            var body = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(EscapeURL(postData));
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), body == null ? null : new UploadHandlerRaw(body) { contentType = "application/x-www-form-urlencoded" });
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            foreach (var h in formData.headers) request.SetRequestHeader(h.Key, h.Value);
            return request;
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var form = new WWWForm();
            foreach (var f in formFields) form.AddField(f.Key, f.Value);
            return Post(uri, form);
        }

        [Obsolete] public static UnityWebRequest GetAssetBundle(string uri) { return UnityWebRequestAssetBundle.GetAssetBundle(uri); }
        [Obsolete] public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return UnityWebRequestAssetBundle.GetAssetBundle(uri, crc); }
        [Obsolete] public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return UnityWebRequestAssetBundle.GetAssetBundle(uri, version, crc); }
        [Obsolete] public static UnityWebRequest GetTexture(string uri) { return UnityWebRequestTexture.GetTexture(uri); }
        [Obsolete] public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return UnityWebRequestTexture.GetTexture(uri, nonReadable); }
        [Obsolete] public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return UnityWebRequestMultimedia.GetAudioClip(uri, audioType); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }

        /// <summary>Form encoding: letters, digits and -_.* stay, a space becomes +, the rest %xx (lower case).</summary>
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (var b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return GetTexture(uri, false); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(!nonReadable), null); }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) { return GetAssetBundle(uri, 0u); }
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null); }
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null); }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAudioClip(uri, audioType), null); }
    }

    public abstract class DownloadHandler : IDisposable
    {
        byte[] m_Data;

        public bool isDone { get; private set; }
        public byte[] data => GetData();
        public string text => GetText();

        internal void Receive(byte[] body, Dictionary<string, string> headers)
        {
            m_Data = body;
            isDone = true;
            ReceiveData(body);
        }

        protected virtual byte[] GetData() { return m_Data; }
        /// <summary>
        /// The text is always decoded as UTF-8 here, and the headers handed to Receive are dropped.
        /// Unity instead picks the encoding from the charset in the Content-Type header. Before any
        /// data, Unity's text is an empty string rather than null.
        /// </summary>
        protected virtual string GetText() { return m_Data == null ? null : Encoding.UTF8.GetString(m_Data).TrimStart('\uFEFF'); }
        internal virtual void ReceiveData(byte[] body) { }
        public virtual void Dispose() { }

        internal static T Of<T>(UnityWebRequest www) where T : DownloadHandler
        {
            if (www.downloadHandler is T h) return h;
            throw new InvalidOperationException("The UnityWebRequest's download handler is not a " + typeof(T).Name);
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) { return Of<DownloadHandlerBuffer>(www).text; }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>
        /// The readable flag is stored but changes nothing here. In Unity, a non-readable texture's
        /// raw data is not accessible to script.
        /// </summary>
        readonly bool m_Readable;
        Texture2D m_Texture;

        public DownloadHandlerTexture() : this(true) { }
        public DownloadHandlerTexture(bool readable) { m_Readable = readable; }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null && isDone)
                {
                    m_Texture = new Texture2D(2, 2);
                    m_Texture.LoadImage(data);
                }
                return m_Texture;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www) { return Of<DownloadHandlerTexture>(www).texture; }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        AssetBundle m_Bundle;

        /// <summary>
        /// The url, version and crc are ignored here. Unity checks the downloaded bundle against a
        /// nonzero CRC and uses the version for caching.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }

        internal override void ReceiveData(byte[] body) { m_Bundle = AssetBundle.LoadFromMemory(body); }

        public AssetBundle assetBundle => m_Bundle;

        public static AssetBundle GetContent(UnityWebRequest www) { return Of<DownloadHandlerAssetBundle>(www).assetBundle; }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string m_Url;
        AudioClip m_Clip;

        /// <summary>
        /// The audioType is ignored here, and the clip is built from the raw bytes alone. Unity
        /// uses the audio type to decode the download.
        /// </summary>
        public DownloadHandlerAudioClip(string url, AudioType audioType) { m_Url = url; }

        public AudioClip audioClip => m_Clip ?? (isDone ? m_Clip = AudioClip.FromData(Path.GetFileNameWithoutExtension(m_Url), data) : null);

        public static AudioClip GetContent(UnityWebRequest www) { return Of<DownloadHandlerAudioClip>(www).audioClip; }
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
