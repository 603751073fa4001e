/*
 * Adds an observable base hero icon and an observable hero icon collection to the members of
 * PopupStrengthenCommonViewModel. Both are created in Bind after base.Bind, so BaseHeroIcon throws
 * NullReferenceException and MaterialList is null until Bind has run. FillProperties appends both
 * after the base entries.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmLevelUpViewModelBase : PopupStrengthenCommonViewModel
{

    private P<HeroIconViewModel> _BaseHeroIconProperty;

    private ModelCollection<HeroIconViewModel> _MaterialList;

    public PopupConfirmLevelUpViewModelBase(string id) : base(id) {
    }

    public virtual P<HeroIconViewModel> BaseHeroIconProperty
    {
        get
        {
            return _BaseHeroIconProperty;
        }
        set
        {
            _BaseHeroIconProperty = value;
        }
    }

    public virtual HeroIconViewModel BaseHeroIcon
    {
        get
        {
            return BaseHeroIconProperty.Value;
        }
        set
        {
            BaseHeroIconProperty.Value = value;
        }
    }

    public virtual ModelCollection<HeroIconViewModel> MaterialList
    {
        get
        {
            return _MaterialList;
        }
        set
        {
            _MaterialList = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // Created after base.Bind so the base class's objects exist first; the name strings match
        // the wrapper properties.
        _BaseHeroIconProperty = new P<HeroIconViewModel>(this, "BaseHeroIcon");
        _MaterialList = new ModelCollection<HeroIconViewModel>(this, "MaterialList");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The icon is registered with the second flag set and the list with both the second and
        // third flags set.
        list.Add(new ViewModelPropertyInfo(this._BaseHeroIconProperty, true, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._MaterialList, true, true, false, false) );
    }
}
