/*
 * Displays one hero equip slot: the slot type picks the weapon or armor image, and the slot state
 * picks the lock, unlock or equipped object. Hero changes drive a single hero icon view, created
 * lazily under HeroIconHolder. Later heroes reuse it by swapping its view model; a null hero hides
 * it, and the next hero shows it again.
 */
using System.Linq.Expressions;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;
using UnityEngine.UI;

public class EquipInHeroView : EquipInHeroViewBase
{
    [Header("In Hero")]
    public GameObject ObjLock;
    public GameObject ObjUnLock;
    public GameObject ObjEquipped;
    public Image ImgEquipTypeWeapon;
    public Image ImgEquipTypeArmor;
    public Transform HeroIconHolder;
    public GameObject PrefabHeroIcon;
    /// <summary>
    /// Created on the first non-null hero and kept afterwards; it is hidden, not destroyed, when
    /// the hero is cleared.
    /// </summary>
    private HeroIconView _heroIconViewCache;

    public override void TypeEquipChanged(EquipSlotType arg1)
    {
        base.TypeEquipChanged(arg1);
        SetActive(ImgEquipTypeWeapon, arg1 == EquipSlotType.Weapon);
        SetActive(ImgEquipTypeArmor, arg1 == EquipSlotType.Armor);
    }

    public override void SlotTypeChanged(EquipInHeroType arg1)
    {
        SetActive(ObjLock, arg1 == EquipInHeroType.Lock);
        SetActive(ObjUnLock, arg1 == EquipInHeroType.UnLock);
        SetActive(ObjEquipped, arg1 == EquipInHeroType.Equipped);
    }

    public override void HeroChanged(HeroIconViewModel arg1)
    {
        base.HeroChanged(arg1);
        if (arg1 != null)
        {
            CreateHeroViewIfHaveNo(arg1);
            if (_heroIconViewCache != null)
            {
                // Rebinding the cached view to the new model and then running its init command
                // refreshes the icon without making a new instance.
                _heroIconViewCache.ViewModelObject = arg1;
                arg1.ExecuteOnInitHeroIcon();
            }
        }
        else
        {
            SetActive(_heroIconViewCache, false);
        }
    }

    private void CreateHeroViewIfHaveNo(HeroIconViewModel heroIcon)
    {
        if (_heroIconViewCache == null && heroIcon != null)
        {
            _heroIconViewCache = InstantiateView(PrefabHeroIcon, heroIcon) as HeroIconView;
            // The cast yields null when the instantiated view is not a HeroIconView.
            if (_heroIconViewCache != null)
            {
                _heroIconViewCache.gameObject.name = heroIcon.Hero.Master.Name;
                _heroIconViewCache.transform.SetParent(HeroIconHolder);
                _heroIconViewCache.transform.localPosition = Vector3.zero;
                _heroIconViewCache.transform.localScale = Vector3.one;
            }
        }
        else
        {
            SetActive(_heroIconViewCache, true);
        }
    }

    [ContextMenu("User Equip")]
    public void ShowUserEquip()
    {
        string result = Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(Equip.UserEquip);
        Debug.Log(result);

    }
}
