/*
 * Holds the observable state of one skin entry: disabled and selected flags, an equip status, a
 * long icon value and a skin name, plus a click command and an init command. Each value sits in a
 * P<T> wrapper, and the plain properties read and write that wrapper's Value, so using them before
 * Bind dereferences a null wrapper and throws. Execute methods push a new command object into the
 * matching Signal, where a controller picks it up through the Action it assigned. FillCommands and
 * FillProperties describe the same members to the framework by name.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine.EventSystems;

public class HeroSkinItemViewModelBase : ViewModel
{
    /// <summary>
    /// All five wrappers and both signals stay null until Bind runs.
    /// </summary>
    private P<bool> _IsDisableProperty;

    private P<bool> _IsSelectProperty;

    private P<EquipInHeroType> _StatusProperty;

    private P<long> _IconProperty;

    private P<SkinType> _SkinNameProperty;

    private Signal<OnClickSkinItemCommand> _OnClickSkinItem;

    private Signal<OnInitHeroSkinItemCommand> _OnInitHeroSkinItem;

    public HeroSkinItemViewModelBase(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Assigning a new wrapper replaces the one Bind made, and the plain property then reads and
    /// writes the new one.
    /// </summary>
    public virtual P<bool> IsDisableProperty
    {
        get
        {
            return _IsDisableProperty;
        }
        set
        {
            _IsDisableProperty = value;
        }
    }

    public virtual P<bool> IsSelectProperty
    {
        get
        {
            return _IsSelectProperty;
        }
        set
        {
            _IsSelectProperty = value;
        }
    }

    public virtual P<EquipInHeroType> StatusProperty
    {
        get
        {
            return _StatusProperty;
        }
        set
        {
            _StatusProperty = value;
        }
    }

    public virtual P<long> IconProperty
    {
        get
        {
            return _IconProperty;
        }
        set
        {
            _IconProperty = value;
        }
    }

    public virtual P<SkinType> SkinNameProperty
    {
        get
        {
            return _SkinNameProperty;
        }
        set
        {
            _SkinNameProperty = value;
        }
    }

    public virtual bool IsDisable
    {
        get
        {
            return IsDisableProperty.Value;
        }
        set
        {
            IsDisableProperty.Value = value;
        }
    }

    public virtual bool IsSelect
    {
        get
        {
            return IsSelectProperty.Value;
        }
        set
        {
            IsSelectProperty.Value = value;
        }
    }

    public virtual EquipInHeroType Status
    {
        get
        {
            return StatusProperty.Value;
        }
        set
        {
            StatusProperty.Value = value;
        }
    }

    public virtual long Icon
    {
        get
        {
            return IconProperty.Value;
        }
        set
        {
            IconProperty.Value = value;
        }
    }

    public virtual SkinType SkinName
    {
        get
        {
            return SkinNameProperty.Value;
        }
        set
        {
            SkinNameProperty.Value = value;
        }
    }

    public virtual Signal<OnClickSkinItemCommand> OnClickSkinItem
    {
        get
        {
            return _OnClickSkinItem;
        }
        set
        {
            _OnClickSkinItem = value;
        }
    }

    public virtual Signal<OnInitHeroSkinItemCommand> OnInitHeroSkinItem
    {
        get
        {
            return _OnInitHeroSkinItem;
        }
        set
        {
            _OnInitHeroSkinItem = value;
        }
    }

    /// <summary>
    /// Creates every signal and wrapper; each wrapper is named after the plain property that
    /// exposes it. Calling Bind again replaces them with fresh objects, so subscriptions to the old
    /// ones no longer see changes.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        this.OnClickSkinItem = new Signal<OnClickSkinItemCommand>(this);
        this.OnInitHeroSkinItem = new Signal<OnInitHeroSkinItemCommand>(this);

        this._IsDisableProperty = new P<bool>(this, "IsDisable");

        this._IsSelectProperty = new P<bool>(this, "IsSelect");

        this._StatusProperty = new P<EquipInHeroType>(this, "Status");

        this._IconProperty = new P<long>(this, "Icon");

        this._SkinNameProperty = new P<SkinType>(this, "SkinName");
    }

    public virtual void ExecuteOnClickSkinItem()
    {
        // Each call sends a fresh command object; before Bind the signal is null and this throws.
        this.OnClickSkinItem.OnNext(new OnClickSkinItemCommand());
    }

    public virtual void ExecuteOnInitHeroSkinItem()
    {
        this.OnInitHeroSkinItem.OnNext(new OnInitHeroSkinItemCommand());
    }

    protected override void FillCommands(List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // typeof(void) records that both item commands take no argument, matching the
        // parameterless Execute methods.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnClickSkinItem", this.OnClickSkinItem) { ParameterType = typeof(void) });
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnInitHeroSkinItem", this.OnInitHeroSkinItem) { ParameterType = typeof(void) });
    }

    protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Only Status and SkinName set the third flag; the other three item properties pass false
        // for every flag.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsDisableProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsSelectProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StatusProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SkinNameProperty, false, false, true, false));
    }
}
