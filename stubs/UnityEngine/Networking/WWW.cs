// Stand-in of the Unity engine: WWW and WWWForm, real HTTP through HttpTransport (GET, or POST when
// data or a form is given). The answer lands at the start of a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        HttpResult m_Result;
        bool m_Disposed;
        Texture2D m_Texture;
        AssetBundle m_Bundle;

        public WWW(string url) : this(url, null, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers, null) { }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, string unused)
        {
            this.url = url;
            var sendHeaders = headers != null ? new Dictionary<string, string>(headers) : new Dictionary<string, string>();
            string contentType = null;
            if (postData != null && !sendHeaders.Keys.Any(k => k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)))
                contentType = "application/x-www-form-urlencoded";
            HttpTransport.Send(postData != null ? "POST" : "GET", url, sendHeaders, postData, contentType, 0, m_Cancel.Token, r => { if (!m_Disposed) m_Result = r; });
        }

        public string url { get; }
        public bool isDone => m_Result != null;
        public override bool keepWaiting => !isDone && !m_Disposed;
        public float progress => isDone ? 1f : 0f;

        public string error
        {
            get
            {
                if (m_Result == null) return null;
                if (m_Result.NetworkError != null) return m_Result.NetworkError;
                if (m_Result.StatusCode >= 400) return m_Result.StatusCode + " " + ReasonOf(m_Result.StatusLine);
                return null;
            }
        }

        static string ReasonOf(string statusLine)
        {
            if (statusLine == null) return "";
            var parts = statusLine.Split(new[] { ' ' }, 3);
            return parts.Length == 3 ? parts[2] : "";
        }

        public byte[] bytes
        {
            get
            {
                if (!isDone) throw new UnityException("WWW is not ready downloading yet");
                return m_Result.Body;
            }
        }

        public string text
        {
            get
            {
                if (!isDone) throw new UnityException("WWW is not ready downloading yet");
                return Encoding.UTF8.GetString(m_Result.Body).TrimStart('\uFEFF');
            }
        }

        public Texture2D texture
        {
            get
            {
                // The first Texture2D is cached and returned on every later access. If it was
                // first read before the answer landed, it stays undecoded. Unity instead allocates
                // a new Texture2D on each access.
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    if (isDone) m_Texture.LoadImage(m_Result.Body);
                }
                return m_Texture;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (isDone) tex.LoadImage(m_Result.Body);
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && isDone && error == null) m_Bundle = AssetBundle.LoadFromMemory(m_Result.Body);
                return m_Bundle;
            }
        }

        public AudioClip GetAudioClip() { return GetAudioClip(false, false); }
        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }
        /// <summary>
        /// The threeD, stream and audioType arguments are all ignored here, unlike Unity, which
        /// uses them to set up the clip.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream) { return isDone && error == null ? AudioClip.FromData(Path.GetFileNameWithoutExtension(url), m_Result.Body) : null; }
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) { return GetAudioClip(threeD, stream); }

        public void Dispose()
        {
            if (m_Disposed) return;
            m_Disposed = true;
            if (m_Result == null) m_Cancel.Cancel();
        }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e) { return UnityWebRequest.EscapeURL(s, e); }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();
        /// <summary>
        /// Nothing in this stub adds to this list, so every form here is sent url-encoded. In
        /// Unity, AddBinaryData switches the form to multipart.
        /// </summary>
        readonly List<(string field, byte[] data, string fileName, string mimeType)> m_Files = new List<(string, byte[], string, string)>();
        readonly string m_Boundary = "----UnityForm" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e) { m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, e.GetBytes(value ?? ""))); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        bool Multipart => m_Files.Count > 0;

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            { "Content-Type", Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded" },
        };

        public byte[] data
        {
            get
            {
                if (!Multipart)
                {
                    var text = string.Join("&", m_Fields.Select(f => UnityWebRequest.EscapeURL(f.Key) + "=" + UnityWebRequest.EscapeURL(Encoding.UTF8.GetString(f.Value))));
                    return Encoding.UTF8.GetBytes(text);
                }
                var ms = new MemoryStream();
                void Write(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_Fields)
                {
                    Write("--" + m_Boundary + "\r\nContent-Type: text/plain; charset=\"utf-8\"\r\nContent-disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n");
                    ms.Write(f.Value, 0, f.Value.Length);
                    Write("\r\n");
                }
                foreach (var f in m_Files)
                {
                    Write("--" + m_Boundary + "\r\nContent-Type: " + f.mimeType + "\r\nContent-disposition: form-data; name=\"" + f.field + "\"; filename=\"" + f.fileName + "\"\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    Write("\r\n");
                }
                Write("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
