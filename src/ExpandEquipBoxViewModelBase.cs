/*
 * Holds the reactive state of the equipment-box expansion view model, which is four string
 * properties (Current, MaxBox, Next, Ruby), and its three command signals, none of which takes a
 * parameter. Bind must run before any of these is used, because it creates every P<string> and
 * Signal object. Until then the backing fields are null, and the string accessors and Execute
 * methods would dereference null. Each Execute method builds a new command object and pushes it
 * through its signal with OnNext. FillCommands and FillProperties report the signals and
 * properties to the base ViewModel under the names given when they were created.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ExpandEquipBoxViewModelBase : ViewModel {
    
    /// <summary>
    /// The backing fields stay null until Bind assigns them; the virtual setters can replace them
    /// later.
    /// </summary>
    private P<string> _CurrentProperty;
    
    private P<string> _MaxBoxProperty;
    
    private P<string> _NextProperty;
    
    private P<string> _RubyProperty;
    
    private Signal<CancelExpandEquipCommand> _CancelExpandEquip;
    
    private Signal<ReloadPageExpandEquipCommand> _ReloadPageExpandEquip;
    
    private Signal<OkExpandEquipCommand> _OkExpandEquip;
    
    public ExpandEquipBoxViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<string> CurrentProperty
    {
        get
        {
            return this._CurrentProperty;
        }
        set
        {
            this._CurrentProperty = value;
        }
    }
    
    public virtual P<string> MaxBoxProperty
    {
        get
        {
            return this._MaxBoxProperty;
        }
        set
        {
            this._MaxBoxProperty = value;
        }
    }
    
    public virtual P<string> NextProperty
    {
        get
        {
            return this._NextProperty;
        }
        set
        {
            this._NextProperty = value;
        }
    }
    
    public virtual P<string> RubyProperty
    {
        get
        {
            return this._RubyProperty;
        }
        set
        {
            this._RubyProperty = value;
        }
    }
    
    /// <summary>
    /// Unwraps CurrentProperty.Value. This and the three string accessors below it read and write
    /// through the P&lt;string&gt; objects, so they need Bind to have run first.
    /// </summary>
    public virtual string Current
    {
        get
        {
            return this.CurrentProperty.Value;
        }
        set
        {
            this.CurrentProperty.Value = value;
        }
    }
    
    public virtual string MaxBox
    {
        get
        {
            return this.MaxBoxProperty.Value;
        }
        set
        {
            this.MaxBoxProperty.Value = value;
        }
    }
    
    public virtual string Next
    {
        get
        {
            return this.NextProperty.Value;
        }
        set
        {
            this.NextProperty.Value = value;
        }
    }
    
    public virtual string Ruby
    {
        get
        {
            return this.RubyProperty.Value;
        }
        set
        {
            this.RubyProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Bind assigns the signals through these virtual setters, but it writes the P&lt;string&gt;
    /// fields directly. An override of a signal setter therefore sees each new signal, while an
    /// override of CurrentProperty's setter does not see its creation.
    /// </summary>
    public virtual Signal<CancelExpandEquipCommand> CancelExpandEquip
    {
        get
        {
            return this._CancelExpandEquip;
        }
        set
        {
            this._CancelExpandEquip = value;
        }
    }
    
    public virtual Signal<ReloadPageExpandEquipCommand> ReloadPageExpandEquip
    {
        get
        {
            return this._ReloadPageExpandEquip;
        }
        set
        {
            this._ReloadPageExpandEquip = value;
        }
    }
    
    public virtual Signal<OkExpandEquipCommand> OkExpandEquip
    {
        get
        {
            return this._OkExpandEquip;
        }
        set
        {
            this._OkExpandEquip = value;
        }
    }
    
    public override void Bind()
    {
        // The base Bind runs first. Each P<string> then gets this view model as owner plus the
        // name that also appears in FillCommands and FillProperties.
        base.Bind();
        this.CancelExpandEquip = new Signal<CancelExpandEquipCommand>(this);
        this.ReloadPageExpandEquip = new Signal<ReloadPageExpandEquipCommand>(this);
        this.OkExpandEquip = new Signal<OkExpandEquipCommand>(this);
        this._CurrentProperty = new P<string>(this, "Current");
        this._MaxBoxProperty = new P<string>(this, "MaxBox");
        this._NextProperty = new P<string>(this, "Next");
        this._RubyProperty = new P<string>(this, "Ruby");
    }
    
    /// <summary>
    /// Each call allocates a new command and pushes it through the signal with OnNext; the two
    /// methods below follow the same pattern.
    /// </summary>
    public virtual void ExecuteCancelExpandEquip()
    {
        this.CancelExpandEquip.OnNext(new CancelExpandEquipCommand());
    }
    
    public virtual void ExecuteReloadPageExpandEquip()
    {
        this.ReloadPageExpandEquip.OnNext(new ReloadPageExpandEquipCommand());
    }
    
    public virtual void ExecuteOkExpandEquip()
    {
        this.OkExpandEquip.OnNext(new OkExpandEquipCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType typeof(void) marks these commands as taking no argument, which matches the
        // empty command classes.
        list.Add(new ViewModelCommandInfo("CancelExpandEquip", this.CancelExpandEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ReloadPageExpandEquip", this.ReloadPageExpandEquip) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OkExpandEquip", this.OkExpandEquip) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Properties are listed from their backing fields, so this reports whatever Bind or a
        // setter last stored there.
        list.Add(new ViewModelPropertyInfo(this._CurrentProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._MaxBoxProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NextProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RubyProperty, false, false, false, false));
    }
}
