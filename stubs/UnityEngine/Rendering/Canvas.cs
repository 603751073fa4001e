// Stand-in of the Unity engine: Canvas, CanvasGroup and CanvasRenderer. They keep their settings
// (sorting, alpha, interactable, colour); nothing is drawn.
using System;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;

        int m_SortingOrder;
        bool m_OverrideSorting;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public int targetDisplay { get; set; }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null && c.enabled) root = c;
                }
                return root;
            }
        }

        public bool isRootCanvas => rootCanvas == this;

        /// <summary>A nested canvas sorts with its root unless it overrides sorting.</summary>
        public bool overrideSorting { get => !isRootCanvas && m_OverrideSorting; set => m_OverrideSorting = value; }

        public int sortingOrder
        {
            get => isRootCanvas || m_OverrideSorting ? m_SortingOrder : rootCanvas.sortingOrder;
            set => m_SortingOrder = value;
        }

        public static void ForceUpdateCanvases() { willRenderCanvases?.Invoke(); }

        public static Material GetDefaultCanvasMaterial() { return s_Default ?? (s_Default = new Material(Shader.Find("UI/Default"))); }
        static Material s_Default;
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        Material m_Material;
        Texture m_Texture;

        public bool cull { get; set; }
        public bool cullTransparentMesh { get; set; }
        public int absoluteDepth => -1;
        public bool hasMoved => false;
        public int materialCount { get; set; }

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public void SetMaterial(Material material, int index) { m_Material = material; }
        public void SetMaterial(Material material, Texture texture) { m_Material = material; m_Texture = texture; }
        public Material GetMaterial() { return m_Material; }
        public Material GetMaterial(int index) { return m_Material; }
        public void SetTexture(Texture texture) { m_Texture = texture; }
        public void SetMesh(Mesh mesh) { }
        public void Clear() { }
        public void EnableRectClipping(Rect rect) { }
        public void DisableRectClipping() { }
    }
}
