using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The icon of a currency: a currency type shows the sprite set for it in Types/Sprites, and an
/// icon resource id shows that downloaded sprite.
/// </summary>
public class CurrencyViewer : MonoBehaviour
{
    public Image Icon;
    public CurrencyType[] Types;
    public Sprite[] Sprites;

    public CurrencyType Type { get; private set; }

    public void SetType(CurrencyType type)
    {
        Type = type;
        var index = Types == null ? -1 : Array.IndexOf(Types, type);
        if (Icon != null && index >= 0 && Sprites != null && index < Sprites.Length)
        {
            Icon.sprite = Sprites[index];
        }
    }

    public void SetIcon(long iconId)
    {
        AssetLoaderManager.Instance.LoadSprite(iconId, sprite =>
        {
            if (Icon != null)
            {
                Icon.sprite = sprite;
            }
        });
    }
}
