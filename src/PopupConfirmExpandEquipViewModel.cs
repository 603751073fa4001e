/*
 * Adds plain, unbound fields to the base view model: slot types, a decimal price, a parent
 * HeroExpandEquipViewModel and a callback that takes that parent and an EquipSlotType.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmExpandEquipViewModel : PopupConfirmExpandEquipViewModelBase
{

    public List<EquipTypeSlotViewModel> ParamTypes;

    public Action<HeroExpandEquipViewModel, EquipSlotType> ParamCallback;

    public HeroExpandEquipViewModel ParamParent;

    public decimal ParamPrice;


    public PopupConfirmExpandEquipViewModel(string id) : base(id) {
    }
}
