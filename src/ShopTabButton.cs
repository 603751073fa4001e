/*
 * Shop tab button that shows a tab's localized name and icon and toggles between active and
 * inactive visuals. Setting Tab refreshes both the label and the icon.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;


public class ShopTabButton : MonoBehaviour
{
    [SerializeField]
    ShopTabType _tabType;
    public TextMeshProUGUI TmpName;
    public Image Icon;
    public GameObject ObjActive;
    public GameObject ObjDeActive;
    public List<Sprite> IconList;

    public ShopTabType Tab
    {
        get 
        {
            return _tabType;
        }
        set
        {
            _tabType = value;

            // The key is built from the enum name, so Gold reads "ShopMenu_Gold".
            TmpName.text = Localize.Get("ShopMenu_" + _tabType);

            // IconList must hold sprites in this fixed order. Special needs at least eight
            // entries. Tab values not listed here keep whatever sprite was set before.
            switch (_tabType)
            {
                case ShopTabType.Ruby:
                    Icon.sprite = IconList[0];
                    break;
                case ShopTabType.Gold:
                    Icon.sprite = IconList[1];
                    break;
                case ShopTabType.ItemTicket:
                    Icon.sprite = IconList[2];
                    break;
                case ShopTabType.Package:
                    Icon.sprite = IconList[3];
                    break;
                case ShopTabType.Topaz:
                    Icon.sprite = IconList[4];
                    break;
                case ShopTabType.CastleRushPoint:
                    Icon.sprite = IconList[5];
                    break;
                case ShopTabType.Other:
                    Icon.sprite = IconList[6];
                    break;
                case ShopTabType.Special:
                    Icon.sprite = IconList[7];
                    break;
            }
        }
    }

    /// <summary>
    /// The two objects are always set opposite, so exactly one of the active and inactive visuals
    /// shows.
    /// </summary>
    public void Active(bool isActive)
    {
        ObjActive.SetActive(isActive);
        ObjDeActive.SetActive(!isActive);
    }
}
