// Stand-in of the Unity engine's text package (TMPro): the font asset with its glyphs and face, and
// the settings that name the default font asset.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        public Texture2D atlas;
        public FaceInfo fontInfo;
        public List<TMP_Glyph> glyphInfoList = new List<TMP_Glyph>();
    }

    public class TMP_Glyph { }

    public class FaceInfo
    {
        public float LineHeight;
        public float Scale;
    }

    public class KerningTable { }

    /// <summary>
    /// The package settings. The project ships no settings asset, so there is no default font asset
    /// until one is set.
    /// </summary>
    public static class TMP_Settings
    {
        public static string defaultFontAssetPath => "Fonts & Materials/";

        public static TMP_FontAsset defaultFontAsset { get; private set; }

        public static void SetFontAsset(TMP_FontAsset font) { defaultFontAsset = font; }
    }
}
