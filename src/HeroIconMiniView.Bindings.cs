/*
 * Mirrors three view model properties, Hero, IsNew and IsCollected, as serialized fields and wires
 * them to overridable change handlers. When the view model is initialized, the serialized values
 * are copied into it, so the Inspector settings become its starting state. Bind then subscribes
 * each property whose _Bind toggle is on, routing changes to IsNewChanged, HeroChanged or
 * IsCollectedChanged together with the matching OnlyWhenChanged flag. The handlers here are empty,
 * so subclasses override them to react, and ViewModelType names HeroIconMiniViewModel, the type
 * that InitializeViewModel and HeroIconMini cast to.
 */
using UnityEngine;
using System;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.Serialization;
public partial class HeroIconMiniViewBase : uFrame.MVVM.Views.ViewBase {
    #region Outled Properties

    /// <summary>
    /// Hidden in the Inspector but still serialized; InitializeViewModel copies it into the view
    /// model's Hero.
    /// </summary>
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public UserHero _Hero;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public bool _IsNew;

    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public bool _IsCollected;

    /// <summary>
    /// Passed as the third argument of the IsNew BindProperty call; FormerlySerializedAs keeps
    /// values saved under the old lowercase field name.
    /// </summary>
    [UFGroup("IsNew")]
    [FormerlySerializedAs("_IsNewonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _IsNewOnlyWhenChanged;

    [UFGroup("Hero")]
    [FormerlySerializedAs("_HeroonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _HeroOnlyWhenChanged;

    [UFGroup("IsCollected")]
    [FormerlySerializedAs("_IsCollectedonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _IsCollectedOnlyWhenChanged;

    #endregion
    #region Event Bindings

    #endregion

    #region Properties Bindings

    /// <summary>
    /// These toggles start true, so all three properties are bound by default; setting one false
    /// makes Bind skip that BindProperty call, and its handler is then not wired by this class.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("IsNew")]
    public bool _BindIsNew = true;

    [HideInInspector]
    [UFToggleGroup("Hero")]
    public bool _BindHero = true;

    [HideInInspector]
    [UFToggleGroup("IsCollected")]
    public bool _BindIsCollected = true;

    #endregion
    #region Overrides/Base Calls

    /// <summary>
    /// Returns the base value unchanged, so this view uses the inherited identifier.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType {
        get {
            return typeof(HeroIconMiniViewModel);
        }
    }

    #endregion
}
public partial class HeroIconMiniViewBase {
    #region Virtual Commands

    #endregion

    #region Properties
    public HeroIconMiniViewModel HeroIconMini {
        get {
            return (HeroIconMiniViewModel)ViewModelObject;
        }
    }

    #endregion

    #region Initialize

    /// <summary>
    /// The base call runs before the copy; the cast throws InvalidCastException if model is not a
    /// HeroIconMiniViewModel.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = (HeroIconMiniViewModel)model;
        viewModel.Hero = _Hero;
        viewModel.IsNew = _IsNew;
        viewModel.IsCollected = _IsCollected;
    }

    #endregion

    #region Bind
    /// <summary>
    /// This method is used to hookup observables to the current UI.  When the view binds it should handle 
    /// all the one time operations needed to hook the views observables up.
    /// </summary>
    public override void Bind() {
        // The base binds first, then the enabled properties are bound in the order IsNew, Hero,
        // IsCollected.
        base.Bind();
        if (_BindIsNew) {
            this.BindProperty(HeroIconMini.IsNewProperty, IsNewChanged, _IsNewOnlyWhenChanged);
        }

        if (_BindHero) {
            this.BindProperty(HeroIconMini.HeroProperty, HeroChanged, _HeroOnlyWhenChanged);
        }

        if (_BindIsCollected) {
            this.BindProperty(HeroIconMini.IsCollectedProperty, IsCollectedChanged, _IsCollectedOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty by design here; subclasses override these to act on the value the binding delivers.
    /// </summary>
    public virtual void IsNewChanged(bool arg1) { }

    public virtual void HeroChanged(UserHero arg1) { }

    public virtual void IsCollectedChanged(bool arg1) { }

    #endregion
}
