/*
 * Adds nothing beyond a constructor that passes the id to PopupHeroExpandEquipViewModelBase.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupHeroExpandEquipViewModel : PopupHeroExpandEquipViewModelBase
{


    public PopupHeroExpandEquipViewModel(string id) : base(id) {
    }
}
