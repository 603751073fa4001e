/*
 * Draws one skin entry. When the view becomes visible, it asks its view model to initialize. Each
 * property callback from the base view then updates the icon, the name label or an overlay. The
 * status decides which of the lock and equipped markers are shown, and the icon sprite is loaded
 * asynchronously from a numeric id.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;

/// <summary>
/// This View is Bound to the HeroSkinItemViewModel ViewModel
/// </summary>
public class HeroSkinItemView : HeroSkinItemViewBase
{
    public Image imgSkinIcon;

    public Text txtSkinName;

    public GameObject goLockIcon;

    public GameObject goEquippedIcon;

    public GameObject ObjSelect;

    public GameObject ObjDisable;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Only the change to visible sends the init command; hiding the view sends nothing.
        if (arg1)
        {
            HeroSkinItem.ExecuteOnInitHeroSkinItem();
        }
    }

    public override void StatusChanged(EquipInHeroType arg1)
    {
        switch (arg1)
        {
            case EquipInHeroType.UnLock:
                SetActive(goLockIcon, false);
                SetActive(goEquippedIcon, false);
                break;
            case EquipInHeroType.Lock:
                SetActive(goLockIcon, true);
                SetActive(goEquippedIcon, false);
                break;
            case EquipInHeroType.Equipped:
                SetActive(goLockIcon, false);
                SetActive(goEquippedIcon, true);
                break;
            // Any other status value leaves both markers as they were.
            default:
                break;
        }
    }

    public override void IconChanged(long arg1)
    {
        // An id of zero or below skips loading, so the sprite already shown stays in place.
        if (arg1 <= 0)
        {
            return;
        }
        AssetLoaderManager.Instance.LoadSprite(arg1, (spr) =>
        {
            SetImage(imgSkinIcon, spr);
        }, false);
    }

    public override void SkinNameChanged(SkinType arg1)
    {
        // The label shows the enum member's name as text.
        SetText(txtSkinName, arg1.ToString(), "{0}");
    }

    public override void IsSelectChanged(bool arg1)
    {
        base.IsSelectChanged(arg1);
        SetActive(ObjSelect, arg1);
    }

    public override void IsDisableChanged(bool arg1)
    {
        base.IsDisableChanged(arg1);
        SetActive(ObjDisable, arg1);
    }
}
