/*
 * Connects a CastleRushRankPointViewModel to a Unity view. The values serialized on the component
 * seed the view model when it is initialized. Bind then subscribes the overridable InfoChanged
 * handler to the view model's Info property. The base class only does this wiring: InfoChanged is
 * empty, so any display logic goes in a subclass override.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using UnityEngine.Serialization;




public class CastleRushRankPointViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public RushDifficultyArgument _Info;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [UFGroup("Info")]
    [HideInInspector]
    [FormerlySerializedAs("_InfoonlyWhenChanged")]
    [SerializeField]
    protected bool _InfoOnlyWhenChanged = false;

    [HideInInspector]
    [UFToggleGroup("Info")]
    public bool _BindInfo = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }
    
    public override Type ViewModelType {
        get { return typeof(CastleRushRankPointViewModel); }
    }
    
    public CastleRushRankPointViewModel CastleRushRankPoint {
        get { return (CastleRushRankPointViewModel)ViewModelObject; }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The hard cast assumes the framework hands in the type reported by ViewModelType; a view
        // model of any other type throws InvalidCastException here.
        CastleRushRankPointViewModel castleRushRankPointViewModel = ((CastleRushRankPointViewModel)(model));
        // Copying _Info here means a view model created by this view starts with the Info value
        // set on the component in the inspector.
        castleRushRankPointViewModel.Info = _Info;
    }
    
    public override void Bind() {
        base.Bind();
        // When _BindInfo is false, this class never wires InfoChanged, so changes to Info go
        // unobserved by this view.
        if ((_BindInfo == true)) {
            ViewBindings.BindProperty<RushDifficultyArgument>(this, CastleRushRankPoint.InfoProperty, InfoChanged, _InfoOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Receives the current Info value through the binding; a subclass that does not override it
    /// ignores Info entirely.
    /// </summary>
    public virtual void InfoChanged(RushDifficultyArgument arg1) {
    }
}
