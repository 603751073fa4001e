using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A small hero icon of a category list, outside uFrame: Setup shows the hero's portrait and
/// rarity stars (as HeroIconMiniView does), and a tap hands the icon to SelectThisHero.
/// </summary>
public class HeroIconMiniHandler : MonoBehaviour
{
    public System.Action<HeroIconMiniHandler> SelectThisHero;

    public UserHero Hero;
    public Image Icon;
    public GameObject[] Stars;

    public void Setup(UserHero hero)
    {
        Hero = hero;
        if (hero == null)
            return;
        AssetLoaderManager.Instance.LoadSprite(hero.HeroIcon, (spr) =>
        {
            if (Icon != null)
                Icon.sprite = spr;
        });
        int numberActive = hero.Rarity.ToInt();
        for (int i = 0; i < Stars.Length; i++)
        {
            if (Stars[i] != null)
            {
                Stars[i].SetActive(i < numberActive);
            }
        }
    }

    public void OnClickSelect()
    {
        if (SelectThisHero != null)
        {
            SelectThisHero(this);
        }
    }
}
