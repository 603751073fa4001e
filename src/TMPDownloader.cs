/*
 * Swaps TextMesh Pro's default font asset at runtime. A font that shares the current default's
 * atlas, or that EqualFont finds equal, is unloaded and rejected with an error log. Otherwise the
 * new font becomes the default. Every material loaded from the default font asset path gets its
 * atlas as the main texture. Each TMP_Text found by FindObjectsOfType then refreshes its font
 * asset and re-renders.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TMPDownloader : AutoCreateInstance<TMPDownloader>
{
    private bool hasBackupFont;
    private List<TMP_Glyph> glyphInfos;
    private FaceInfo fontInfo;
    private KerningTable kerningInfo;
    private Texture2D atlas;
    private Material material;
    private Material[] originMaterials;

    public void ChangeTMPFont(TMP_FontAsset font)
    {
        if (font != null)
        {
            if (font.atlas.GetInstanceID() == TMP_Settings.defaultFontAsset.atlas.GetInstanceID() || EqualFont(font, TMP_Settings.defaultFontAsset))
            {
                Resources.UnloadAsset(font);
                Resources.UnloadUnusedAssets();
                Debug.LogError("Same font atlas :" + font.atlas.name);
                return;
            }
            BackupOriginFont(TMP_Settings.defaultFontAsset);
            TMP_Settings.SetFontAsset(font);

            originMaterials = Resources.LoadAll<Material>(TMP_Settings.defaultFontAssetPath);
            foreach (Material material in originMaterials)
            {
                material.mainTexture = TMP_Settings.defaultFontAsset.atlas;
            }


            // FindObjectsOfType returns only active objects, so inactive texts are not refreshed
            // here.
            TMP_Text[] objs = FindObjectsOfType<TMP_Text>();
            foreach (TMP_Text obj in objs)
            {
                if (obj != null)
                {
                    obj.UpdateFontAsset();
                    obj.ReRender();
                }
            }

            Resources.UnloadAsset(font);
            Resources.UnloadUnusedAssets();
        }
    }

    private bool EqualFont(TMP_FontAsset font1, TMP_FontAsset font2)
    {
        // A null on either side counts as different. Otherwise the glyph counts must match
        // exactly, and the line height and scale must match through Utilities.FloatEqual with a
        // tolerance of float.Epsilon.
        if (font1 == null || font2 == null)
        {
            return false;
        }
        return font1.glyphInfoList.Count == font2.glyphInfoList.Count 
            && Utilities.FloatEqual(font1.fontInfo.LineHeight, font2.fontInfo.LineHeight, float.Epsilon)
            && Utilities.FloatEqual(font1.fontInfo.Scale, font2.fontInfo.Scale, float.Epsilon);
    }

    private void BackupOriginFont(TMP_FontAsset originFont)
    {
    }

    private void RestoreOriginFont()
    {
    }

    public void OnDestroy()
    {
        RestoreOriginFont();
    }
}
