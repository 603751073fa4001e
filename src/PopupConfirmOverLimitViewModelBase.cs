/*
 * Adds two observable hero icon slots, base and material, to PopupStrengthenCommonViewModel. Both
 * P<HeroIconViewModel> objects are created in Bind after base.Bind, so the BaseHeroIcon and
 * MaterialHeroIcon wrappers throw NullReferenceException before Bind. FillProperties appends both
 * entries, each with the second flag set, after the base class's entries, and derived types append
 * theirs after these.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmOverLimitViewModelBase : PopupStrengthenCommonViewModel
{

    private P<HeroIconViewModel> _BaseHeroIconProperty;

    private P<HeroIconViewModel> _MaterialHeroIconProperty;

    public PopupConfirmOverLimitViewModelBase(string id) : base(id) {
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

    public virtual P<HeroIconViewModel> MaterialHeroIconProperty
    {
        get
        {
            return _MaterialHeroIconProperty;
        }
        set
        {
            _MaterialHeroIconProperty = value;
        }
    }

    /// <summary>
    /// Unwraps BaseHeroIconProperty; replacing that P&lt;T&gt; object through its setter makes this
    /// wrapper read and write the new object.
    /// </summary>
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

    public virtual HeroIconViewModel MaterialHeroIcon
    {
        get
        {
            return MaterialHeroIconProperty.Value;
        }
        set
        {
            MaterialHeroIconProperty.Value = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        _BaseHeroIconProperty = new P<HeroIconViewModel>(this, "BaseHeroIcon");
        // The name strings match the wrapper property names, and a later Bind call replaces both
        // objects again.
        _MaterialHeroIconProperty = new P<HeroIconViewModel>(this, "MaterialHeroIcon");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._BaseHeroIconProperty, true, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._MaterialHeroIconProperty, true, false, false, false) );
    }
}
