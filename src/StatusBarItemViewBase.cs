/*
 * Connects a StatusBarItemViewModel to a single status bar entry. InitializeViewModel copies the
 * inspector's type, icon and value into the model. When their _Bind flags are set, Bind subscribes
 * ValueChanged and IconChanged to the matching properties. Type is copied but never bound, and the
 * view has no commands, so it only reacts to model changes.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StatusBarItemViewBase : ViewBase {
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public StatusBarItemType _Type;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Icon;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Value;
    
    /// <summary>
    /// Each OnlyWhenChanged flag is BindProperty's third argument for its property.
    /// FormerlySerializedAs keeps values saved under the older lowercase names.
    /// </summary>
    [FormerlySerializedAs("_ValueonlyWhenChanged")]
    [SerializeField]
    [UFGroup("Value")]
    [HideInInspector]
    protected bool _ValueOnlyWhenChanged;
    [FormerlySerializedAs("_IcononlyWhenChanged")]
    [SerializeField]
    [UFGroup("Icon")]
    [HideInInspector]
    protected bool _IconOnlyWhenChanged;
    
    // Properties
    [UFToggleGroup("Value")]
    [HideInInspector]
    public bool _BindValue = true;
    
    [UFToggleGroup("Icon")]
    [HideInInspector]
    public bool _BindIcon = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
        }
    
    public override Type ViewModelType {
        get { return typeof(StatusBarItemViewModel) ; }
    }
    
    public StatusBarItemViewModel StatusBarItem
    {
        get { return ((StatusBarItemViewModel)(base.ViewModelObject)); }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        StatusBarItemViewModel viewModel = ((StatusBarItemViewModel)(model));
        // Type is set here only, and no binding below watches it.
        viewModel.Type = _Type;
        viewModel.Icon = _Icon;
        viewModel.Value = _Value;
    }
    
    public override void Bind() {
        base.Bind();
        // Value and Icon bind independently, and each handler receives the new string.
        if (_BindValue) {
            this.BindProperty(StatusBarItem.ValueProperty, ValueChanged, _ValueOnlyWhenChanged);
        }


        if (_BindIcon) {
            this.BindProperty(StatusBarItem.IconProperty, IconChanged, _IconOnlyWhenChanged);
        }


    }
    // Property Changed Methods
    
    public virtual void ValueChanged(string arg1) {
    }
    
    /// <summary>
    /// Empty here, so an Icon change has no visible effect unless a subclass overrides this.
    /// </summary>
    public virtual void IconChanged(string arg1) {
    }
}
