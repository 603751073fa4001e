/*
 * Shows one material slot on the rank up screen. A set slot shows its name, owned quantity,
 * required quantity, type and icon; an unset slot shows an empty placeholder. The required count
 * turns red when it exceeds the owned quantity. ClearIcon lets the rank up screen drop the shown
 * sprite.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using DG.Tweening;


public class MaterialInRankView : MaterialInRankViewBase
{
	public Image ImgIcon;
	public HeroTypeViewer TypeViewer;
	public Text LbNumberTotal;
	public Text LbNumberRequired;
	public Text LbName;
	public GameObject EmptySlot;

    public override void NumberRequiredChanged(int arg1)
    {
        ViewBase.SetText(LbNumberRequired, arg1.ToString(), "{0}");

        // The colour is updated only when a material is set, so an empty slot keeps its last
        // colour. Example: needing 5 with 3 owned shows red, and needing 3 with 3 owned shows
        // white.
        if (MaterialInRank.Material != null)
        {
            if (arg1 > MaterialInRank.Material.Quantity)
            {
                LbNumberRequired.color = Color.red;
            }
            else
            {
                LbNumberRequired.color = Color.white;
            }
        }
    }

    public override void MaterialChanged(UserMaterial arg1)
    {
		if (arg1 != null)
        {
            ViewBase.SetActive(EmptySlot, false);
            ViewBase.SetText(LbName, arg1.Master.Name, "{0}");
            ViewBase.SetText(LbNumberTotal, arg1.Quantity.ToString(), "{0}");
            
            if (TypeViewer != null)
            {
                TypeViewer.SetType(arg1.Master.Type);
            }

            // The sprite arrives through a callback, so the icon can change after this method has
            // returned.
            AssetLoaderManager.Instance.LoadSprite(arg1.Master.IconId, spr =>
            {
                ViewBase.SetImage(ImgIcon, spr);
            }, false);
        }
        else
        {
            // The empty state resets all three counters and the name, so a previous material's
            // values do not linger.
            ViewBase.SetActive(EmptySlot, true);
            ViewBase.SetText(LbName, string.Empty, "{0}");
			ViewBase.SetText(LbNumberTotal, "0", "{0}");
            ViewBase.SetText(LbNumberRequired, "0", "{0}");
            
            if (TypeViewer != null)
            {
                TypeViewer.SetType(HeroType.None);
            }
        }
    }

    public void ClearIcon()
    {
        if (ImgIcon != null)
        {
            // Replacing the sprite with a new blank Sprite drops this image's reference to the
            // loaded icon.
            ImgIcon.sprite = new Sprite();
        }
    }
}
