/*
 * Drives a loading popup from a LoadingCommonPopupViewModel's Percent and LoadingText. Inspector
 * values seed both properties during initialization, and Bind routes each to an empty virtual
 * callback when its toggle is true. No UI component is bound here, so nothing on screen changes
 * unless a subclass overrides PercentChanged or LoadingTextChanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using uFrame.MVVM.Bindings;

public class LoadingCommonPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public string _LoadingText;
    
    /// <summary>
    /// Copied into the view model as is; no range is checked here.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public double _Percent;
    
    /// <summary>
    /// Passed to BindProperty as the last argument for the Percent binding. Like
    /// _LoadingTextOnlyWhenChanged, it is false unless set in the inspector.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Percent")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_PercentonlyWhenChanged")]
    protected bool _PercentOnlyWhenChanged;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_LoadingTextonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("LoadingText")]
    [UnityEngine.HideInInspector()]
    protected bool _LoadingTextOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Percent")]
    public bool _BindPercent = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("LoadingText")]
    public bool _BindLoadingText = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(LoadingCommonPopupViewModel);
        }
    }
    
    public LoadingCommonPopupViewModel LoadingCommonPopup {
        get {
            return (LoadingCommonPopupViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast throws InvalidCastException for a model of another type. Both values are
        // assigned after the base call.
        var typedViewModel = ((LoadingCommonPopupViewModel)(model));
        typedViewModel.LoadingText = _LoadingText;
        typedViewModel.Percent = _Percent;
    }
    
    public override void Bind() {
        base.Bind();
        if (this._BindPercent) {
            this.BindProperty<double>(this.LoadingCommonPopup.PercentProperty, this.PercentChanged, this._PercentOnlyWhenChanged);
        }
        if (this._BindLoadingText) {
            this.BindProperty<string>(this.LoadingCommonPopup.LoadingTextProperty, this.LoadingTextChanged, this._LoadingTextOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Receives each Percent value from the binding; the default does nothing.
    /// </summary>
    public virtual void PercentChanged(double arg1) {
    }
    
    public virtual void LoadingTextChanged(string arg1) {
    }
}
