// Stand-in of the Unity engine: the UI Text. Its string and settings are kept; text is not laid
// out, as no font is loaded, so its preferred size is that of an empty text.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }

        public virtual float preferredWidth => 0;
        public virtual float preferredHeight => 0;
        public virtual float minHeight => 0;
        public virtual int layoutPriority => 0;
    }
}
