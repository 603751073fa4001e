/*
 * Adds one observable collection of MaterialViewModel to PopupStrengthenCommonViewModel. The
 * collection is created in Bind after base.Bind, so HolyWaterList is null until then.
 * FillProperties reports it with the second and third flags set, after the base entries.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmRankUpViewModelBase : PopupStrengthenCommonViewModel
{

    private ModelCollection<MaterialViewModel> _HolyWaterList;

    public PopupConfirmRankUpViewModelBase(string id) : base(id) {
    }

    public virtual ModelCollection<MaterialViewModel> HolyWaterList
    {
        get
        {
            return _HolyWaterList;
        }
        set
        {
            _HolyWaterList = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // Replaces any collection assigned through the setter with a new, empty one named
        // "HolyWaterList".
        _HolyWaterList = new ModelCollection<MaterialViewModel>(this, "HolyWaterList");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._HolyWaterList, true, true, false, false) );
    }
}
