// Stand-in of the Unity engine: Canvas and CanvasGroup keep their settings (sorting, alpha,
// interactable); CanvasRenderer does nothing: nothing is drawn.
using System;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();

        int m_SortingOrder;
        bool m_OverrideSorting;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public bool pixelPerfect { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }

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
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    /// <summary>Hands a UI element's mesh to the renderer: nothing is drawn.</summary>
    public sealed class CanvasRenderer : Component
    {
        /// <summary>
        /// These calls do nothing in this stub, unlike Unity, where the CanvasRenderer takes the
        /// colour, alpha and texture to draw the element's mesh, and Clear removes that mesh.
        /// </summary>
        public void SetColor(Color color) { }
        public void SetAlpha(float alpha) { }
        public void SetTexture(Texture texture) { }
        public void Clear() { }
    }
}
