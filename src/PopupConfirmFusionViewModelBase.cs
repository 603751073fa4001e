/*
 * Inherits PopupConfirmOverLimitViewModel unchanged: Bind, FillCommands and FillProperties only
 * call their base versions, so this type reports exactly the base class's commands and properties.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmFusionViewModelBase : PopupConfirmOverLimitViewModel
{

    public PopupConfirmFusionViewModelBase(string id) : base(id) {
    }

    public override void Bind()
    {
        base.Bind();
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
