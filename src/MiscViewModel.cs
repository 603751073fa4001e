/*
 * Observable holder for two values, UserMisc and MasterMisc, each wrapped in a P<T> that Bind
 * creates. The typed getters and setters read and write through those wrappers, so they throw
 * NullReferenceException if used before Bind. FillCommands adds nothing beyond the base, and
 * FillProperties lists both properties with all flags false. MiscViewModel adds only a
 * constructor.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

#endregion


public class MiscViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    /// <summary>
    /// Null until Bind runs; the UserMiscProperty setter replaces it as a whole.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<UserMisc> _UserMiscProperty;
    
    private uFrame.MVVM.ViewModels.P<MasterMisc> _MasterMiscProperty;
    
    public MiscViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UserMisc> UserMiscProperty {
        get {
            return this._UserMiscProperty;
        }
        set {
            this._UserMiscProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MasterMisc> MasterMiscProperty {
        get {
            return this._MasterMiscProperty;
        }
        set {
            this._MasterMiscProperty = value;
        }
    }
    
    public virtual UserMisc UserMisc {
        get {
            return this.UserMiscProperty.@Value;
        }
        set {
            this.UserMiscProperty.@Value = value;
        }
    }
    
    public virtual MasterMisc MasterMisc {
        get {
            return this.MasterMiscProperty.@Value;
        }
        set {
            this.MasterMiscProperty.@Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Each call creates fresh property objects, so values and subscriptions held by earlier
        // ones are not carried over.
        this._UserMiscProperty = new uFrame.MVVM.ViewModels.P<UserMisc>(this, "UserMisc");
        this._MasterMiscProperty = new uFrame.MVVM.ViewModels.P<MasterMisc>(this, "MasterMisc");
    }
    
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Both entries use all-false flags, unlike the computed HavePerRequest in
        // MaterialViewModelBase.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_UserMiscProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MasterMiscProperty, false, false, false, false));
    }
}
public class MiscViewModel : MiscViewModelBase {

    // Constructors
    public MiscViewModel (string id ) : 
            base(id) {
    }
}
