/*
 * Shows an error alert whose stack trace and condition text feed two Unity Text components, and
 * whose LogType goes to an overridable callback. Inspector values for the three view-model
 * properties are copied into the view model during initialization. Bind then attaches each binding
 * only when its toggle is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;
using uFrame.MVVM.Bindings;

public class ErrorAlertViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// These three fields seed the view model in InitializeViewModel and are not read again
    /// anywhere in this class.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public string _Stacktrace;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public string _Condition;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public UnityEngine.LogType _Type;
    
    /// <summary>
    /// Forwarded as the last argument of the BindProperty call for Type. It stays false unless set
    /// in the inspector.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Type")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_TypeonlyWhenChanged")]
    protected bool _TypeOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("Stacktrace")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Stacktraceinput")]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Text _StacktraceInput;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Conditioninput")]
    [uFrame.MVVM.Attributes.UFGroup("Condition")]
    protected UnityEngine.UI.Text _ConditionInput;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Type")]
    public bool _BindType = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Stacktrace")]
    public bool _BindStacktrace = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Condition")]
    public bool _BindCondition = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ErrorAlertViewModel);
        }
    }
    
    public ErrorAlertViewModel ErrorAlert {
        get {
            return (ErrorAlertViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast throws InvalidCastException if the model is not an ErrorAlertViewModel. The
        // copies run after the base call, so these inspector values are the last ones written
        // here.
        var typedViewModel = ((ErrorAlertViewModel)(model));
        typedViewModel.Stacktrace = _Stacktrace;
        typedViewModel.Condition = _Condition;
        typedViewModel.Type = _Type;
    }
    
    /// <summary>
    /// Stacktrace and Condition are bound to Text components. Type has no component and reaches the
    /// view only through TypeChanged.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindType) {
            this.BindProperty<UnityEngine.LogType>(this.ErrorAlert.TypeProperty, this.TypeChanged, this._TypeOnlyWhenChanged);
        }
        if (this._BindStacktrace) {
            this.BindTextToProperty(this._StacktraceInput, this.ErrorAlert.StacktraceProperty);
        }
        if (this._BindCondition) {
            this.BindTextToProperty(this._ConditionInput, this.ErrorAlert.ConditionProperty);
        }
    }
    
    /// <summary>
    /// Empty by default. Subclasses override it to react to the alert's LogType, such as Error or
    /// Warning.
    /// </summary>
    public virtual void TypeChanged(UnityEngine.LogType arg1) {
    }
}
