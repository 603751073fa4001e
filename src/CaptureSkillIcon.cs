/*
 * Fills an icon image from an id through the asset loader and tints a border image. Skills get a
 * border color by hero type, heroes hide the border, and border-only use hides the icon and picks
 * one of two colors.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CaptureSkillIcon : MonoBehaviour 
{
    #region Outlet
    public Image BorderSkillIcon;
    public Image SkillIcon;
    #endregion

    void Start()
    {
        
    }

    #region Public method
    public void LoadDataForSkill(long iconId, HeroType type)
    {
        OnLoadIcon(SkillIcon, iconId);
        SetColorByHeroAttr(type);
    }

    public void LoadDataForHero(long iconId)
    {
        OnLoadIcon(SkillIcon, iconId);
        // For heroes the border is hidden and its color is left untouched.
        BorderSkillIcon.enabled = false;
    }

    public void LoadDataForBorder(long iconId)
    {
        SkillIcon.enabled = false;
        // An id of -1 selects one color and any other id selects the other; no icon is loaded.
        SetColorBorder(iconId == -1);
    }
    #endregion

    #region Process data
    private void OnLoadIcon(Image img, long id)
    {
        if (img == null)
            return;

        System.Action<Sprite> callback = (sprite) =>
        {
            // A null sprite leaves the image's current sprite in place, and the callback may run
            // after this method returns.
            if (sprite != null)
            {
                img.sprite = sprite;

            }
            return;
        };

        AssetLoaderManager.Instance.LoadSprite(id, callback);
    }

    private void SetColorByHeroAttr(HeroType heroType)
    {
        if (BorderSkillIcon == null)
            return;

        switch (heroType)
        {
            // None and Rainbow leave the current color unchanged, while Attack and any value not
            // listed share one color.
            case HeroType.None:
                break;
            case HeroType.Attack:
                BorderSkillIcon.color = new Color32(252, 0, 24, 255);
                break;
            case HeroType.Balanced:
                BorderSkillIcon.color = new Color32(152, 14, 194, 255);
                break;
            case HeroType.Defence:
                BorderSkillIcon.color = new Color32(195, 110, 13, 255);
                break;
            case HeroType.Magic:
                BorderSkillIcon.color = new Color32(2, 96, 163, 255);
                break;
            case HeroType.Support:
                BorderSkillIcon.color = new Color32(27, 199, 27, 255);
                break;
            case HeroType.Rainbow:
                break;

            default:
                BorderSkillIcon.color = new Color32(252, 0, 24, 255);
                break;
        }
    }

    private void SetColorBorder(bool isBorderTeam1)
    {
        if (BorderSkillIcon == null)
            return;
        // The -1 color matches the Support hero color, and the other matches the Attack color.
        BorderSkillIcon.color = isBorderTeam1 ? new Color32(27, 199, 27, 255) : new Color32(252, 0, 24, 255);
    }


    #endregion
}
