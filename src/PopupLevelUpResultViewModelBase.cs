/*
 * Holds the observable state of a result view model: a header string, old and new UserHero values,
 * a base hero icon and a hero icon collection. All five objects are created in Bind after
 * base.Bind, so the value wrappers throw NullReferenceException and Materials is null before Bind
 * runs. FillProperties reports them in declaration order after the base entries.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupLevelUpResultViewModelBase : PopupStrengthenCommonViewModel
{

    private P<string> _HeaderTitleProperty;

    /// <summary>
    /// OldUserHero and NewUserHero are backed by two independent P&lt;UserHero&gt; objects, so
    /// setting one never changes the other.
    /// </summary>
    private P<UserHero> _OldUserHeroProperty;

    private P<HeroIconViewModel> _BaseHeroIconProperty;

    private P<UserHero> _NewUserHeroProperty;

    private ModelCollection<HeroIconViewModel> _Materials;

    public PopupLevelUpResultViewModelBase(string id) : base(id) {
    }

    public virtual P<string> HeaderTitleProperty
    {
        get
        {
            return _HeaderTitleProperty;
        }
        set
        {
            _HeaderTitleProperty = value;
        }
    }

    public virtual P<UserHero> OldUserHeroProperty
    {
        get
        {
            return _OldUserHeroProperty;
        }
        set
        {
            _OldUserHeroProperty = value;
        }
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

    public virtual P<UserHero> NewUserHeroProperty
    {
        get
        {
            return _NewUserHeroProperty;
        }
        set
        {
            _NewUserHeroProperty = value;
        }
    }

    /// <summary>
    /// HeaderTitle and the other value wrappers forward to the matching P&lt;T&gt;.Value and keep
    /// no state of their own.
    /// </summary>
    public virtual string HeaderTitle
    {
        get
        {
            return HeaderTitleProperty.Value;
        }
        set
        {
            HeaderTitleProperty.Value = value;
        }
    }

    public virtual UserHero OldUserHero
    {
        get
        {
            return OldUserHeroProperty.Value;
        }
        set
        {
            OldUserHeroProperty.Value = value;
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

    public virtual UserHero NewUserHero
    {
        get
        {
            return NewUserHeroProperty.Value;
        }
        set
        {
            NewUserHeroProperty.Value = value;
        }
    }

    public virtual ModelCollection<HeroIconViewModel> Materials
    {
        get
        {
            return _Materials;
        }
        set
        {
            _Materials = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        // Each name string matches its wrapper property, and every Bind call leaves the collection
        // new and empty.
        _HeaderTitleProperty = new P<string>(this, "HeaderTitle");
        _OldUserHeroProperty = new P<UserHero>(this, "OldUserHero");
        _BaseHeroIconProperty = new P<HeroIconViewModel>(this, "BaseHeroIcon");
        _NewUserHeroProperty = new P<UserHero>(this, "NewUserHero");
        _Materials = new ModelCollection<HeroIconViewModel>(this, "Materials");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Only the HeroIconViewModel-typed BaseHeroIcon and Materials get the second flag, and
        // only Materials sets the third; the string and UserHero entries have all flags false.
        list.Add(new ViewModelPropertyInfo(this._HeaderTitleProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._OldUserHeroProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._BaseHeroIconProperty, true, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._NewUserHeroProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._Materials, true, true, false, false) );
    }
}
