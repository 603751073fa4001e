/*
 * Lets an inspector-set integer seed a BadgeNumViewModel and passes later changes of its Type
 * property to an overridable hook. InitializeViewModel copies the serialized _Type into the model.
 * Bind then subscribes TypeChanged to TypeProperty, but only when _BindType is set.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class BadgeNumViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public int _Type;
    
    /// <summary>
    /// Passed to the Type binding as its only-when-changed option. FormerlySerializedAs still loads
    /// data saved under the lowercase name.
    /// </summary>
    [global::UnityEngine.SerializeField()]
    [UFGroup("Type")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_TypeonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _TypeOnlyWhenChanged;
    
    [UFToggleGroup("Type")]
    [UnityEngine.HideInInspector()]
    public bool _BindType = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BadgeNumViewModel);
        }
    }
    
    public BadgeNumViewModel BadgeNum {
        get {
            return ((BadgeNumViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        BadgeNumViewModel ViewModel = ((BadgeNumViewModel)(model));
        ViewModel.Type = this._Type;
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindType == true)) {
            ViewBindings.BindProperty(this, this.BadgeNum.TypeProperty, this.TypeChanged, this._TypeOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hook for Type values delivered by the binding; override it to react.
    /// </summary>
    public virtual void TypeChanged(int arg1) {
    }
}
