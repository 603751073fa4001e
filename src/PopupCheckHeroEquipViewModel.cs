/*
 * Carries two hero icons, a message and two integer amounts as plain public fields, which raise no
 * change notification when set.
 */
using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupCheckHeroEquipViewModel : PopupCheckHeroEquipViewModelBase
{

    public HeroIconViewModel HeroIcon1Param;

    public HeroIconViewModel HeroIcon2Param;

    public String MsgParam;
    
    public int TopazToTakeOff;

    public int TopazToFusion;


    public PopupCheckHeroEquipViewModel(string id) : base(id) {
    }
}
