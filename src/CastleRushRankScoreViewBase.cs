/*
 * Connects a CastleRushRankScoreViewModel to a Unity view, carrying a RushRankPoint as its single
 * Info property. On initialization the serialized _Info is copied into the view model. Bind then
 * routes later changes of that property to the overridable InfoChanged hook. The hook is empty
 * here, so a subclass provides the actual rendering.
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




public class CastleRushRankScoreViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public RushRankPoint _Info;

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
        get { return typeof(CastleRushRankScoreViewModel); }
    }
    
    public CastleRushRankScoreViewModel CastleRushRankScore {
        get { return (CastleRushRankScoreViewModel)ViewModelObject; }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Cast relies on the model matching ViewModelType; a mismatched view model throws
        // InvalidCastException before Info is assigned.
        CastleRushRankScoreViewModel castleRushRankScoreViewModel = ((CastleRushRankScoreViewModel)(model));
        castleRushRankScoreViewModel.Info = _Info;
    }
    
    public override void Bind() {
        base.Bind();
        // The inspector toggle _BindInfo gates the subscription; with it off, InfoChanged is not
        // connected by this class.
        if ((_BindInfo == true)) {
            // _InfoOnlyWhenChanged is passed through, so the handler's behaviour on repeated equal
            // values is set per component in the inspector.
            ViewBindings.BindProperty<RushRankPoint>(this, CastleRushRankScore.InfoProperty, InfoChanged, _InfoOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty by default; override to update the UI from the RushRankPoint value.
    /// </summary>
    public virtual void InfoChanged(RushRankPoint arg1) {
    }
}
