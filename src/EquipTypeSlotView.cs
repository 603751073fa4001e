/*
 * Shows one equipment slot type as a localized name and a weapon or armor icon, and greys it out
 * with an overlay object while disabled.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using TMPro;

public class EquipTypeSlotView : EquipTypeSlotViewBase
{
    public GameObject ObjInDisable;
    public Image ImgIcon;
    public Sprite SprWeapon;
    public Sprite SprArmor;
    public TextMeshProUGUI TmpName;
    public static Color HideColor = new Color(0.4f, 0.4f, 0.4f, 1f);
    
    public override void IsDisableChanged(bool arg1)
    {
        base.IsDisableChanged(arg1);
        SetActive(ObjInDisable, arg1);
        ImgIcon.color = arg1 ? HideColor : Color.white;
    }

    public override void TypeEquipChanged(EquipSlotType arg1)
    {
        TmpName.text = Localize.Get(arg1.ToString());
        // Only Weapon and Armor pick a sprite; any other slot type leaves the icon on whatever
        // sprite it had before.
        if(arg1==EquipSlotType.Weapon) SetImage(ImgIcon, SprWeapon);
        else if(arg1==EquipSlotType.Armor) SetImage(ImgIcon, SprArmor);
    }
}
