/*
 * Generated base view model for one holy water entry: an icon id, the required and owned amounts,
 * a misc id and a validated flag, each in a P<T> that Bind creates. The plain accessors read and
 * write the P<T> Value, so they throw until Bind has run. FillProperties lists all five with every
 * flag false, and the class adds no commands of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;


public class HolyWaterViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// The icon id here is a long, unlike the string IconId for heroes.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<long> _IconIdProperty;
    
    /// <summary>
    /// AmountRequired and AmountOwned are independent ints; nothing here compares them or keeps
    /// either one non-negative.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<int> _AmountRequiredProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _AmountOwnedProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _MiscIdProperty;
    
    /// <summary>
    /// IsValidated is its own stored flag, and changing AmountOwned or AmountRequired does not
    /// update it.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<bool> _IsValidatedProperty;
    
    /// <summary>
    /// Only forwards the id; the five properties come from Bind.
    /// </summary>
    public HolyWaterViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setters on these XProperty accessors replace the P&lt;T&gt; object, and the plain
    /// accessors then use the new one.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> IconIdProperty {
        get {
            return this._IconIdProperty;
        }
        set {
            this._IconIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> AmountRequiredProperty {
        get {
            return this._AmountRequiredProperty;
        }
        set {
            this._AmountRequiredProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> AmountOwnedProperty {
        get {
            return this._AmountOwnedProperty;
        }
        set {
            this._AmountOwnedProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> MiscIdProperty {
        get {
            return this._MiscIdProperty;
        }
        set {
            this._MiscIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsValidatedProperty {
        get {
            return this._IsValidatedProperty;
        }
        set {
            this._IsValidatedProperty = value;
        }
    }
    
    public virtual long IconId {
        get {
            return this.IconIdProperty.Value;
        }
        set {
            this.IconIdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Reads and writes AmountRequiredProperty.Value directly. With AmountOwned at 3 and
    /// AmountRequired at 5, IsValidated still holds whatever was last set.
    /// </summary>
    public virtual int AmountRequired {
        get {
            return this.AmountRequiredProperty.Value;
        }
        set {
            this.AmountRequiredProperty.Value = value;
        }
    }
    
    public virtual int AmountOwned {
        get {
            return this.AmountOwnedProperty.Value;
        }
        set {
            this.AmountOwnedProperty.Value = value;
        }
    }
    
    public virtual string MiscId {
        get {
            return this.MiscIdProperty.Value;
        }
        set {
            this.MiscIdProperty.Value = value;
        }
    }
    
    public virtual bool IsValidated {
        get {
            return this.IsValidatedProperty.Value;
        }
        set {
            this.IsValidatedProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Runs the base binding first, then creates one P&lt;T&gt; per value, each named after its
    /// public accessor, in the order that FillProperties lists them.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this._IconIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "IconId");
        this._AmountRequiredProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AmountRequired");
        this._AmountOwnedProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AmountOwned");
        this._MiscIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MiscId");
        this._IsValidatedProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsValidated");
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Appends the five entries after the base's. It reads the fields, so it relies on Bind having
    /// created them.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AmountRequiredProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AmountOwnedProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MiscIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsValidatedProperty, false, false, false, false));
    }
}
