/*
 * Pairs a UserMaterial with the count of it required, held as two observable properties created in
 * Bind and reported through FillProperties. The confirmation and rank-up view models in these
 * files hold collections of this type.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using System.Collections.Generic;



public partial class MaterialInRankViewModelBase : ViewModel {
    private P<UserMaterial> _MaterialProperty;
    
    private P<int> _NumberRequiredProperty;
    
    public MaterialInRankViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<UserMaterial> MaterialProperty {
        get {
            return _MaterialProperty;
        }
        set {
            _MaterialProperty = value;
        }
    }
    
    public virtual P<int> NumberRequiredProperty {
        get {
            return _NumberRequiredProperty;
        }
        set {
            _NumberRequiredProperty = value;
        }
    }
    
    public virtual UserMaterial Material {
        get {
            return MaterialProperty.Value;
        }
        set {
            MaterialProperty.Value = value;
        }
    }
    
    public virtual int NumberRequired {
        get {
            return NumberRequiredProperty.Value;
        }
        set {
            // Setting this before Bind throws because NumberRequiredProperty is still null. No
            // range check is applied, so zero or negative counts are stored as given.
            NumberRequiredProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        _MaterialProperty = new P<UserMaterial>(this, "Material");
        _NumberRequiredProperty = new P<int>(this, "NumberRequired");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // UserMaterial is registered with the same all-false flags as the int count. This differs
        // from the view-model-typed properties elsewhere, which set the first flag.
        list.Add(new ViewModelPropertyInfo(_MaterialProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NumberRequiredProperty, false, false, false, false));
    }
}

public partial class MaterialInRankViewModel : MaterialInRankViewModelBase
{
    
    public MaterialInRankViewModel(string id) : 
            base(id) {
    }
}
