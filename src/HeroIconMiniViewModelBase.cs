/*
 * Base for the mini hero icon view model, with three observable properties: the hero, whether it
 * is new, and whether it is collected. Bind creates each property after the base binding, and
 * FillProperties registers them in the same order. The plain accessors read and write their values
 * through these property wrappers.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using System;
[Serializable]
[ViewModelData("HeroIconMiniViewModel", "HeroIconMiniViewModel")]
public partial class HeroIconMiniViewModelBase
    : ViewModel
{
    
    /// <summary>
    /// These backing fields stay null until Bind creates them or a property setter assigns one.
    /// </summary>
    private P<UserHero> _HeroProperty;
    
    private P<bool> _IsNewProperty;
    
    private P<bool> _IsCollectedProperty;
    public HeroIconMiniViewModelBase(string id) : base(id)
    {
    }
    
    public virtual P<UserHero> HeroProperty
    {
        get
        {
            return _HeroProperty;
        }
        set
        {
            _HeroProperty = value;
        }
    }
    
    public virtual P<bool> IsNewProperty
    {
        get
        {
            return _IsNewProperty;
        }
        set
        {
            _IsNewProperty = value;
        }
    }
    
    public virtual P<bool> IsCollectedProperty
    {
        get
        {
            return _IsCollectedProperty;
        }
        set
        {
            _IsCollectedProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes through HeroProperty, so this needs Bind to have run or HeroProperty to be
    /// assigned first.
    /// </summary>
    public virtual UserHero Hero
    {
        get
        {
            return HeroProperty.Value;
        }
        set
        {
            HeroProperty.Value = value;
        }
    }
    
    public virtual bool IsNew
    {
        get
        {
            return IsNewProperty.Value;
        }
        set
        {
            IsNewProperty.Value = value;
        }
    }
    
    public virtual bool IsCollected
    {
        get
        {
            return IsCollectedProperty.Value;
        }
        set
        {
            IsCollectedProperty.Value = value;
        }
    }
    
    /// <summary>
    /// The properties are created here rather than in the constructor, so FillProperties and the
    /// value accessors depend on Bind having run.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this._HeroProperty = new P<UserHero>(this, "Hero");
        this._IsNewProperty = new P<bool>(this, "IsNew");
        this._IsCollectedProperty = new P<bool>(this, "IsCollected");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsNewProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsCollectedProperty, false, false, false, false));
    }
}
