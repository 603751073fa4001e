/*
 * Holds the state for confirming a material rank-up. It has an observable gold amount and an
 * observable collection of MaterialInRankViewModel entries, both created in Bind and reported
 * through FillProperties. The subclass adds two plain Action callbacks. Bind must run before Gold
 * or Materials are used, because the backing objects are null until then.
 */
using uFrame.MVVM.ViewModels;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class ConfirmMaterialRankupViewModelBase : ViewModel {
    private P<int> _GoldProperty;
    
    private ModelCollection<MaterialInRankViewModel> _Materials;
    
    public ConfirmMaterialRankupViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<int> GoldProperty {
        get {
            return _GoldProperty;
        }
        set {
            _GoldProperty = value;
        }
    }
    
    public virtual int Gold {
        get {
            // This reads through GoldProperty, so calling it before Bind throws a
            // NullReferenceException while the backing P<int> is still null.
            return this.GoldProperty.Value;
        }
        set {
            this.GoldProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<MaterialInRankViewModel> Materials {
        get {
            return _Materials;
        }
        set {
            _Materials = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        _GoldProperty = new P<int>(this, "Gold");
        _Materials = new ModelCollection<MaterialInRankViewModel>(this, "Materials");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_GoldProperty, false, false, false, false));
        // The first two flags are set here, as for the other view-model collections, unlike the
        // all-false int above.
        list.Add(new ViewModelPropertyInfo(_Materials, true, true, false, false));
    }
}

public partial class ConfirmMaterialRankupViewModel : ConfirmMaterialRankupViewModelBase
{
   /// <summary>
   /// These are plain delegate fields, not registered in FillProperties. They start null, so a
   /// caller invoking them must check first.
   /// </summary>
   public System.Action CallbackYes;
   public System.Action CallbackNo;

    
    public ConfirmMaterialRankupViewModel(string id) : 
            base(id) {
    }
}
