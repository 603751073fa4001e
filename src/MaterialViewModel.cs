/*
 * Observable state for one material entry: eight P<T> properties, one SelectThisMaterial signal,
 * and a HavePerRequest text computed from NumHave and NumRequest. Bind creates the signal and
 * every property object, then calls ResetHavePerRequest to tie the computation to its two
 * dependents. The typed getters and setters all dereference these objects, so none of them can be
 * used before Bind. FillCommands and FillProperties describe the command and properties to the
 * framework, and only HavePerRequest has its last flag set. MaterialViewModel overrides the
 * computation to format the two counts.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using System.Linq;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using System.Linq;

#endregion


public class MaterialViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Holds the subscription that ToComputed returns, so ResetHavePerRequest can dispose of the
    /// previous one before creating another.
    /// </summary>
    private System.IDisposable _HavePerRequestDisposable;
    
    /// <summary>
    /// Null until Bind assigns it; every property backing field in this class follows the same
    /// rule.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _HavePerRequestProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsSelectProperty;
    
    private uFrame.MVVM.ViewModels.P<MasterMaterial> _MasterMaterialProperty;
    
    private uFrame.MVVM.ViewModels.P<UserMaterial> _MaterialProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _NumHaveProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsValidateProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _PropertiesProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _NumRequestProperty;
    
    /// <summary>
    /// Raised through OnNext, both from ExecuteSelectThisMaterial here and from MaterialViewBase.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<SelectThisMaterialCommand> _SelectThisMaterial;
    
    public MaterialViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// These setters replace the whole P&lt;T&gt; object, so anything subscribed to the old object,
    /// including the HavePerRequest computation, stays attached to the old one.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<string> HavePerRequestProperty {
        get {
            return this._HavePerRequestProperty;
        }
        set {
            this._HavePerRequestProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsSelectProperty {
        get {
            return this._IsSelectProperty;
        }
        set {
            this._IsSelectProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MasterMaterial> MasterMaterialProperty {
        get {
            return this._MasterMaterialProperty;
        }
        set {
            this._MasterMaterialProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserMaterial> MaterialProperty {
        get {
            return this._MaterialProperty;
        }
        set {
            this._MaterialProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> NumHaveProperty {
        get {
            return this._NumHaveProperty;
        }
        set {
            this._NumHaveProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsValidateProperty {
        get {
            return this._IsValidateProperty;
        }
        set {
            this._IsValidateProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> PropertiesProperty {
        get {
            return this._PropertiesProperty;
        }
        set {
            this._PropertiesProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> NumRequestProperty {
        get {
            return this._NumRequestProperty;
        }
        set {
            this._NumRequestProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go straight to HavePerRequestProperty.Value, so they throw
    /// NullReferenceException until Bind has created the property.
    /// </summary>
    public virtual string HavePerRequest {
        get {
            return this.HavePerRequestProperty.@Value;
        }
        set {
            this.HavePerRequestProperty.@Value = value;
        }
    }
    
    public virtual bool IsSelect {
        get {
            return this.IsSelectProperty.@Value;
        }
        set {
            this.IsSelectProperty.@Value = value;
        }
    }
    
    public virtual MasterMaterial MasterMaterial {
        get {
            return this.MasterMaterialProperty.@Value;
        }
        set {
            this.MasterMaterialProperty.@Value = value;
        }
    }
    
    public virtual UserMaterial Material {
        get {
            return this.MaterialProperty.@Value;
        }
        set {
            this.MaterialProperty.@Value = value;
        }
    }
    
    public virtual int NumHave {
        get {
            return this.NumHaveProperty.@Value;
        }
        set {
            this.NumHaveProperty.@Value = value;
        }
    }
    
    public virtual bool IsValidate {
        get {
            return this.IsValidateProperty.@Value;
        }
        set {
            this.IsValidateProperty.@Value = value;
        }
    }
    
    public virtual int Properties {
        get {
            return this.PropertiesProperty.@Value;
        }
        set {
            this.PropertiesProperty.@Value = value;
        }
    }
    
    public virtual int NumRequest {
        get {
            return this.NumRequestProperty.@Value;
        }
        set {
            this.NumRequestProperty.@Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<SelectThisMaterialCommand> SelectThisMaterial {
        get {
            return this._SelectThisMaterial;
        }
        set {
            this._SelectThisMaterial = value;
        }
    }
    
    /// <summary>
    /// The signal and every property are created before ResetHavePerRequest runs, because the reset
    /// dereferences _HavePerRequestProperty, NumRequestProperty and NumHaveProperty; calling it
    /// earlier would hit null.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.SelectThisMaterial = new uFrame.MVVM.ViewModels.Signal<SelectThisMaterialCommand>(this);
        this._HavePerRequestProperty = new uFrame.MVVM.ViewModels.P<string>(this, "HavePerRequest");
        this._IsSelectProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsSelect");
        this._MasterMaterialProperty = new uFrame.MVVM.ViewModels.P<MasterMaterial>(this, "MasterMaterial");
        this._MaterialProperty = new uFrame.MVVM.ViewModels.P<UserMaterial>(this, "Material");
        this._NumHaveProperty = new uFrame.MVVM.ViewModels.P<int>(this, "NumHave");
        this._IsValidateProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsValidate");
        this._PropertiesProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Properties");
        this._NumRequestProperty = new uFrame.MVVM.ViewModels.P<int>(this, "NumRequest");
        this.ResetHavePerRequest();
    }
    
    /// <summary>
    /// Raises the command with no Sender, unlike MaterialViewBase.ExecuteSelectThisMaterial, which
    /// sets one.
    /// </summary>
    public virtual void ExecuteSelectThisMaterial() {
        SelectThisMaterial.OnNext(new SelectThisMaterialCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // A ParameterType of typeof(void) records that the command takes no argument.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("SelectThisMaterial", SelectThisMaterial){ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only HavePerRequest gets true as its last flag, which marks it out as the one derived
        // property; the other seven entries have all flags false.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HavePerRequestProperty, false, false, false, true));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MasterMaterialProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MaterialProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NumHaveProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsValidateProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NumRequestProperty, false, false, false, false));
    }
    
    /// <summary>
    /// Lists the properties that feed ComputeHavePerRequest; the computation is tied only to the
    /// properties yielded here, so any new input to the formula must be yielded here too.
    /// </summary>
    public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetHavePerRequestDependents() {
        yield return this.NumRequestProperty;
        yield return this.NumHaveProperty;
    }
    
    public virtual void ResetHavePerRequest() {
        // Disposing of the earlier subscription first stops repeated resets from stacking several
        // computations on the same property.
        if ((_HavePerRequestDisposable != null)) {
            _HavePerRequestDisposable.Dispose();
        }
        // Passes the dependents as an array to ToComputed and registers the result with
        // DisposeWith(this), so it is disposed along with this view model as well as on the next
        // reset.
        _HavePerRequestDisposable = _HavePerRequestProperty.ToComputed(ComputeHavePerRequest, GetHavePerRequestDependents().ToArray()).DisposeWith(this);
    }
    
    /// <summary>
    /// The base computation returns null; subclasses override it to produce the text.
    /// </summary>
    public virtual string ComputeHavePerRequest() {
        return default(string);
    }
}
/// <summary>
/// The concrete model that the views use; its only addition is the HavePerRequest formula.
/// </summary>
public class MaterialViewModel : MaterialViewModelBase {

    // Constructors
    public MaterialViewModel (string id ) : 
            base(id) {
    }

    public override string ComputeHavePerRequest() {
        // Formats what is owned over what is needed: NumHave 3 and NumRequest 5 give "3/5", and
        // with both left at their default of 0 the text is "0/0".
        return string.Format("{0}/{1}", NumHave, NumRequest);
    }
}
