// Stand-in of the Unity engine's text package (TMPro): the text components. Their string and
// settings are kept; drawing does nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public void SetText(string text) { this.text = text; }

        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36;
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;

        /// <summary>Takes the default font asset when the text has none.</summary>
        public void UpdateFontAsset()
        {
            if (font == null) font = TMP_Settings.defaultFontAsset;
        }

        /// <summary>Draws the text again: drawing does nothing.</summary>
        public void ReRender() { }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
