// Stand-in of the Unity engine: renderers, meshes and render textures. They keep what is set on
// them (sprite, colour, materials, sorting); nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Enabled = true;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        /// <summary>
        /// A zero-size box at the object's position; in Unity, bounds enclose the renderer's drawn
        /// geometry in world space.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set => m_Materials = new[] { value };
        }

        public Material[] sharedMaterials { get => (Material[])m_Materials.Clone(); set => m_Materials = (Material[])(value ?? new Material[0]).Clone(); }

        // As in Unity, reading material gives the renderer its own copy of the shared one.
        bool m_OwnCopies;
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) return null;
                if (!m_OwnCopies) MakeOwnCopies();
                return m_Materials[0];
            }
            set { m_Materials = new[] { value }; m_OwnCopies = true; }
        }

        public Material[] materials
        {
            get { if (!m_OwnCopies) MakeOwnCopies(); return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])(value ?? new Material[0]).Clone(); m_OwnCopies = true; }
        }

        void MakeOwnCopies()
        {
            m_OwnCopies = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; }
    }

    public sealed class MeshRenderer : Renderer { }

    /// <summary>
    /// Holds no mesh in this stub; Unity's MeshFilter has mesh and sharedMesh.
    /// </summary>
    public sealed class MeshFilter : Component
    {
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        /// <summary>
        /// Setting triangles leaves bounds as they were here; in Unity, assigning triangles
        /// recalculates the bounds.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Bounds bounds { get; set; }

        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; }

    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Allocates nothing and always reports success; Unity creates the texture on the graphics
        /// device.
        /// </summary>
        public bool Create() { return true; }
    }

    /// <summary>A vertex of a UI mesh, as VertexHelper fills it.</summary>
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;

    }

    /// <summary>Editor gizmos: never drawn in a player.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn.</summary>
    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text) { }
        /// <summary>
        /// Never reports a click here; Unity returns true in the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }
}
