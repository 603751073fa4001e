// Stand-in of the Unity engine: Material and Shader. A material keeps the values set on it;
// nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        Shader(string name) { this.name = name; }

        /// <summary>Shaders are built into the player: any name gives a shader of that name.</summary>
        public static Shader Find(string name) { return string.IsNullOrEmpty(name) ? null : new Shader(name); }

    }

    public class Material : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        Dictionary<int, object> m_Values = new Dictionary<int, object>();
        HashSet<string> m_Keywords = new HashSet<string>();

        internal static int PropertyId(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1;
                return id;
            }
        }

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            m_Values = new Dictionary<int, object>(source.m_Values);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }

        internal override void OnCloned()
        {
            m_Values = new Dictionary<int, object>(m_Values);
            m_Keywords = new HashSet<string>(m_Keywords);
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        /// <summary>
        /// Offset and scale are kept under keys of their own here, so unlike Unity they are not
        /// seen through a _MainTex_ST vector.
        /// </summary>
        public Vector2 mainTextureOffset { get => Get(PropertyId("_MainTex_ST_Offset"), Vector2.zero); set => m_Values[PropertyId("_MainTex_ST_Offset")] = value; }
        public Vector2 mainTextureScale { get => Get(PropertyId("_MainTex_ST_Scale"), Vector2.one); set => m_Values[PropertyId("_MainTex_ST_Scale")] = value; }

        T Get<T>(int id, T fallback) { return m_Values.TryGetValue(id, out var v) && v is T t ? t : fallback; }

        /// <summary>
        /// True only once a value has been set on this material; Unity's HasProperty asks whether
        /// the shader declares the property.
        /// </summary>
        public bool HasProperty(string name) { return m_Values.ContainsKey(PropertyId(name)); }
        public bool HasProperty(int nameID) { return m_Values.ContainsKey(nameID); }

        public void SetFloat(string name, float value) { m_Values[PropertyId(name)] = value; }
        public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
        public float GetFloat(string name) { return Get(PropertyId(name), 0f); }
        public float GetFloat(int nameID) { return Get(nameID, 0f); }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetColor(string name, Color value) { m_Values[PropertyId(name)] = value; }
        public void SetColor(int nameID, Color value) { m_Values[nameID] = value; }
        public Color GetColor(string name) { return Get(PropertyId(name), Color.white); }
        public Vector4 GetVector(string name) { return Get(PropertyId(name), Vector4.zero); }
        public void SetTexture(string name, Texture value) { m_Values[PropertyId(name)] = value; }
        public void SetTexture(int nameID, Texture value) { m_Values[nameID] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(PropertyId(name), null); }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID, null); }

    }
}
