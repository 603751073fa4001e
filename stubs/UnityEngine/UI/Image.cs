// Stand-in of the Unity engine: the UI Image. It keeps its sprite, colour and fill; its native and
// preferred size come from its sprite, at the canvas's default 100 pixels per unit.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        const float ReferencePixelsPerUnit = 100f;

        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        float pixelsPerUnit => sprite != null ? sprite.pixelsPerUnit / ReferencePixelsPerUnit : 1f;

        public override void SetNativeSize()
        {
            if (sprite == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(sprite.rect.width / pixelsPerUnit, sprite.rect.height / pixelsPerUnit);
        }

        public virtual float preferredHeight => sprite != null ? sprite.rect.height / pixelsPerUnit : 0;
        public virtual float minHeight => 0;
        public virtual int layoutPriority => 0;
    }
}
