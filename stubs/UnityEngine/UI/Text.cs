// Stand-in of the Unity engine: the UI Text. Its string and settings are kept; text is not laid
// out, as no font is loaded, so its preferred size is that of an empty text.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font { get; set; }
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

        public virtual float preferredWidth => 0;
        public virtual float preferredHeight => 0;
        public virtual float minHeight => 0;
        public virtual int layoutPriority => 0;
    }
}
