/*
 * Adds plain, unbound fields for two hero icons, a decimal price, a MaterialViewModel price and
 * four strings; PopupConfirmFusionViewModelBase and PopupHeroExpandEquipViewModelBase inherit all
 * of them.
 */
using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmOverLimitViewModel : PopupConfirmOverLimitViewModelBase
{

    public HeroIconViewModel BaseHeroIconParam;

    public HeroIconViewModel MaterialHeroIconParam;

    public decimal PriceParam;

    public MaterialViewModel RainbowPriceParam;

    public String TitleParam;

    public String MessageParam;

    public String TextYesParam;

    public String TextNoParam;


    public PopupConfirmOverLimitViewModel(string id) : base(id) {
    }
}
