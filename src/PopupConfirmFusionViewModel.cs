/*
 * Adds nothing to its base class beyond a constructor that passes the id through.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmFusionViewModel : PopupConfirmFusionViewModelBase
{


    public PopupConfirmFusionViewModel(string id) : base(id) {
    }
}
