/*
 * Holds the state of a guild level-up confirmation: a price, two levels and a callback, each
 * wrapped in an observable P<T> that views can bind to. Yes and No signals publish commands that
 * take no argument. Bind must run before any plain accessor such as Price or Level1 is read or
 * written, because those accessors go through wrappers whose fields stay null until Bind creates
 * them. FillCommands and FillProperties then describe the same signals and wrappers to the
 * framework by name and flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildLevelUpConfirmViewModelBase : ViewModel
{
    
    private P<int> _PriceProperty;
    
    private P<int> _Level2Property;
    
    /// <summary>
    /// Stores the callback as a bindable value; nothing in this class invokes it, so whatever
    /// handles Yes decides whether to call it.
    /// </summary>
    private P<System.Action> _OnYesActionProperty;
    
    private P<int> _Level1Property;
    
    private Signal<YesCommand> _Yes;
    
    private Signal<NoCommand> _No;
    
    public GuildLevelUpConfirmViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Setting this replaces the wrapper object itself, while setting Price only changes the value
    /// inside the current wrapper.
    /// </summary>
    public virtual P<int> PriceProperty
    {
        get
        {
            return _PriceProperty;
        }
        set
        {
            _PriceProperty = value;
        }
    }
    
    public virtual P<int> Level2Property
    {
        get
        {
            return _Level2Property;
        }
        set
        {
            _Level2Property = value;
        }
    }
    
    public virtual P<System.Action> OnYesActionProperty
    {
        get
        {
            return _OnYesActionProperty;
        }
        set
        {
            _OnYesActionProperty = value;
        }
    }
    
    public virtual P<int> Level1Property
    {
        get
        {
            return _Level1Property;
        }
        set
        {
            _Level1Property = value;
        }
    }
    
    /// <summary>
    /// Reads and writes through PriceProperty, so it throws NullReferenceException if used before
    /// Bind.
    /// </summary>
    public virtual int Price
    {
        get
        {
            return this.PriceProperty.Value;
        }
        set
        {
            this.PriceProperty.Value = value;
        }
    }
    
    public virtual int Level2
    {
        get
        {
            return this.Level2Property.Value;
        }
        set
        {
            this.Level2Property.Value = value;
        }
    }
    
    public virtual System.Action OnYesAction
    {
        get
        {
            return this.OnYesActionProperty.Value;
        }
        set
        {
            this.OnYesActionProperty.Value = value;
        }
    }
    
    public virtual int Level1
    {
        get
        {
            return this.Level1Property.Value;
        }
        set
        {
            this.Level1Property.Value = value;
        }
    }
    
    public virtual Signal<YesCommand> Yes
    {
        get
        {
            return _Yes;
        }
        set
        {
            _Yes = value;
        }
    }
    
    public virtual Signal<NoCommand> No
    {
        get
        {
            return _No;
        }
        set
        {
            _No = value;
        }
    }
    
    /// <summary>
    /// Calls base.Bind first, then gives every signal and wrapper a fresh instance; each name
    /// string passed to P&lt;T&gt; matches its plain accessor. Anything subscribed to an earlier
    /// instance stays attached to that instance, not the new one.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.Yes = new Signal<YesCommand>(this);
        this.No = new Signal<NoCommand>(this);
        this._PriceProperty = new P<int>(this, "Price");
        this._Level2Property = new P<int>(this, "Level2");
        this._OnYesActionProperty = new P<System.Action>(this, "OnYesAction");
        this._Level1Property = new P<int>(this, "Level1");
    }
    
    /// <summary>
    /// Builds a new YesCommand on each call and pushes it through the Yes signal with OnNext.
    /// </summary>
    public virtual void ExecuteYes()
    {
        this.Yes.OnNext(new YesCommand());
    }
    
    public virtual void ExecuteNo()
    {
        this.No.OnNext(new NoCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType typeof(void) records that neither command takes a parameter.
        list.Add(new ViewModelCommandInfo("Yes", this.Yes){ ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("No", this.No){ ParameterType=typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags stay false for these plain values, unlike the view-model and enum
        // wrappers registered in the member row model.
        list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._Level2Property, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._OnYesActionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._Level1Property, false, false, false, false));
    }
}
