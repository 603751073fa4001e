/*
 * Groups a shop id input with the text and object that show shop info.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CheatShopConfig
{
    public InputField _InputShopMasterId;
    public Text _TxtShopInfo;
    public GameObject ShopInfo;
}
