/*
 * Connects a rank-up info popup's view to its PopupRankUpInfoViewModel. InitializeViewModel takes
 * four hero views assigned in the inspector and stores their HeroAnimationViewModel instances in
 * the model's BaseHero, left, right and center slots. Bind then wires three buttons to commands,
 * subscribes command and property handlers, and binds two material collections to child views,
 * with each group gated by its own _Bind flag. Overridable empty hooks receive those
 * notifications, and the Execute methods let code raise the same commands with the view model as
 * sender.
 */
using System;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public class PopupRankUpInfoViewBase : ViewBase {
    public PopupRankUpInfoViewBase () { }
    public override System.String DefaultIdentifier { get { return base.DefaultIdentifier; }
    }
    public override Type ViewModelType { get { return typeof(PopupRankUpInfoViewModel); }
    }
    /// <summary>
    /// This is a direct cast of ViewModelObject, so a model of another type throws
    /// InvalidCastException rather than giving null.
    /// </summary>
    public PopupRankUpInfoViewModel PopupRankUpInfo { get { return ((PopupRankUpInfoViewModel)(this.ViewModelObject)); }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (PopupRankUpInfoViewModel)model;
        // All four assignments follow the same rule. An unassigned view gives null, and because of
        // the as-cast, so does a view whose model is not a HeroAnimationViewModel.
        casted.BaseHero = ((this._BaseHero == null) ? null : (ViewService.FetchViewModel(this._BaseHero) as HeroAnimationViewModel));
        casted.LeftHeroView = ((this._LeftHeroView == null) ? null : (ViewService.FetchViewModel(this._LeftHeroView) as HeroAnimationViewModel));
        casted.RightHeroView = ((this._RightHeroView == null) ? null : (ViewService.FetchViewModel(this._RightHeroView) as HeroAnimationViewModel));
        casted.CenterHeroView = ((this._CenterHeroView == null) ? null : (ViewService.FetchViewModel(this._CenterHeroView) as HeroAnimationViewModel));
    }
    public override void Bind() {
        base.Bind();
        // The bindings run in the order written. Three flags gate two bindings each:
        // _BindOnShowMaterialRequestRank2, _BindOnShowMaterialRequestRank1 and
        // _BindClosePopupCommon each control both a button binding and an executed handler, so
        // turning one off removes both.
        if (_BindOnShowMaterialRequestRank2) {
            this.BindButtonToCommand(this._OnShowMaterialRequestRank2Button, PopupRankUpInfo.OnShowMaterialRequestRank2);
        }
        if (_BindRightHeroView) {
            // _RightHeroViewOnlyWhenChanged is passed as the onlyWhenChanged argument. The left
            // and center view bindings use their own flags in the same way.
            this.BindProperty(PopupRankUpInfo.RightHeroViewProperty, RightHeroViewChanged, _RightHeroViewOnlyWhenChanged);
        }
        if (_BindCenterHeroView) {
            this.BindProperty(PopupRankUpInfo.CenterHeroViewProperty, CenterHeroViewChanged, _CenterHeroViewOnlyWhenChanged);
        }
        if (_BindClosePopupCommon) {
            this.BindButtonToCommand(this._ClosePopupCommonButton, PopupRankUpInfo.ClosePopupCommon);
        }
        if (_BindOnShowMaterialRequestRank1) {
            this.BindButtonToCommand(this._OnShowMaterialRequestRank1Button, PopupRankUpInfo.OnShowMaterialRequestRank1);
        }
        if (_BindOnShowMaterialRequestRank1) {
            this.BindCommandExecuted(PopupRankUpInfo.OnShowMaterialRequestRank1, OnShowMaterialRequestRank1Executed);
        }
        if (_BindMaterialRankup2) {
            // MaterialRankup2 and MaterialRankup1 are separate collections, and each has its own
            // factory, add and remove hooks, parent transform and ordering flag.
            this.BindToViewCollection(PopupRankUpInfo.MaterialRankup2, MaterialRankup2CreateView, MaterialRankup2Added, MaterialRankup2Removed, _MaterialRankup2Parent, _MaterialRankup2ViewFirst);
        }
        if (_BindClosePopupCommon) {
            this.BindCommandExecuted(PopupRankUpInfo.ClosePopupCommon, ClosePopupCommonExecuted);
        }
        // This class sets BaseHero only in InitializeViewModel and binds no handler to it, unlike
        // the left, right and center views.
        if (_BindLeftHeroView) {
            this.BindProperty(PopupRankUpInfo.LeftHeroViewProperty, LeftHeroViewChanged, _LeftHeroViewOnlyWhenChanged);
        }
        if (_BindOnShowMaterialRequestRank2) {
            this.BindCommandExecuted(PopupRankUpInfo.OnShowMaterialRequestRank2, OnShowMaterialRequestRank2Executed);
        }
        if (_BindMaterialRankup1) {
            this.BindToViewCollection(PopupRankUpInfo.MaterialRankup1, MaterialRankup1CreateView, MaterialRankup1Added, MaterialRankup1Removed, _MaterialRankup1Parent, _MaterialRankup1ViewFirst);
        }
    }
    public virtual void RightHeroViewChanged(HeroAnimationViewModel arg1) { }
    public virtual void CenterHeroViewChanged(HeroAnimationViewModel arg1) { }
    public virtual void OnShowMaterialRequestRank1Executed(OnShowMaterialRequestRank1Command command) { }
    /// <summary>
    /// The default factory passes each entry's view model to InstantiateView.
    /// MaterialRankup1CreateView does the same for the other collection, so override one or both to
    /// change how views are built.
    /// </summary>
    public virtual ViewBase MaterialRankup2CreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void MaterialRankup2Added(ViewBase view) { }
    public virtual void MaterialRankup2Removed(ViewBase view) { }
    public virtual void ClosePopupCommonExecuted(ClosePopupCommonCommand command) { }
    public virtual void LeftHeroViewChanged(HeroAnimationViewModel arg1) { }
    public virtual void OnShowMaterialRequestRank2Executed(OnShowMaterialRequestRank2Command command) { }
    public virtual ViewBase MaterialRankup1CreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void MaterialRankup1Added(ViewBase view) { }
    public virtual void MaterialRankup1Removed(ViewBase view) { }

    /// <summary>
    /// Each Execute method builds a new command with Sender set to the current view model and
    /// pushes it with OnNext. It uses the same command stream that the matching bound button
    /// targets.
    /// </summary>
    public virtual void ExecuteOnShowMaterialRequestRank2() {
        PopupRankUpInfo.OnShowMaterialRequestRank2.OnNext(new OnShowMaterialRequestRank2Command() {
                Sender = PopupRankUpInfo
        });
    }
    /// <summary>
    /// Bind wires no button or handler to InitPopupCommon, so calling this method is how this class
    /// raises that command.
    /// </summary>
    public virtual void ExecuteInitPopupCommon() {
        PopupRankUpInfo.InitPopupCommon.OnNext(new InitPopupCommonCommand() {
                Sender = PopupRankUpInfo
        });
    }
    public virtual void ExecuteOnShowMaterialRequestRank1() {
        PopupRankUpInfo.OnShowMaterialRequestRank1.OnNext(new OnShowMaterialRequestRank1Command() {
                Sender = PopupRankUpInfo
        });
    }
    public virtual void ExecuteClosePopupCommon() {
        PopupRankUpInfo.ClosePopupCommon.OnNext(new ClosePopupCommonCommand() {
                Sender = PopupRankUpInfo
        });
    }

    /// <summary>
    /// These fields hold hero views, not models. InitializeViewModel reads each view's model into
    /// the matching view model slot.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _BaseHero;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _LeftHeroView;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _RightHeroView;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _CenterHeroView;
    /// <summary>
    /// Bind binds this button to its command when the matching flag is on. FormerlySerializedAs
    /// lets Unity read a value stored under the name given in the attribute, as it does for the
    /// other renamed fields.
    /// </summary>
    [SerializeField]
    [UFGroup("OnShowMaterialRequestRank2")]
    [FormerlySerializedAs("_OnShowMaterialRequestRank2button")]
    [HideInInspector]
    protected Button _OnShowMaterialRequestRank2Button;
    /// <summary>
    /// The onlyWhenChanged flags are passed to the matching BindProperty calls in Bind.
    /// </summary>
    [SerializeField]
    [UFGroup("RightHeroView")]
    [FormerlySerializedAs("_RightHeroViewonlyWhenChanged")]
    [HideInInspector]
    protected System.Boolean _RightHeroViewOnlyWhenChanged;
    [SerializeField]
    [UFGroup("CenterHeroView")]
    [FormerlySerializedAs("_CenterHeroViewonlyWhenChanged")]
    [HideInInspector]
    protected System.Boolean _CenterHeroViewOnlyWhenChanged;
    [SerializeField]
    [UFGroup("ClosePopupCommon")]
    [FormerlySerializedAs("_ClosePopupCommonbutton")]
    [HideInInspector]
    protected Button _ClosePopupCommonButton;
    [SerializeField]
    [UFGroup("OnShowMaterialRequestRank1")]
    [FormerlySerializedAs("_OnShowMaterialRequestRank1button")]
    [HideInInspector]
    protected Button _OnShowMaterialRequestRank1Button;
    /// <summary>
    /// Parent transform and ordering flag for the child views of MaterialRankup2. The
    /// MaterialRankup1 pair below serves the other collection.
    /// </summary>
    [SerializeField]
    [UFGroup("MaterialRankup2")]
    [FormerlySerializedAs("_MaterialRankup2parent")]
    [HideInInspector]
    protected Transform _MaterialRankup2Parent;
    [SerializeField]
    [UFGroup("MaterialRankup2")]
    [FormerlySerializedAs("_MaterialRankup2viewFirst")]
    [HideInInspector]
    protected System.Boolean _MaterialRankup2ViewFirst;
    [SerializeField]
    [UFGroup("LeftHeroView")]
    [FormerlySerializedAs("_LeftHeroViewonlyWhenChanged")]
    [HideInInspector]
    protected System.Boolean _LeftHeroViewOnlyWhenChanged;
    [SerializeField]
    [UFGroup("MaterialRankup1")]
    [FormerlySerializedAs("_MaterialRankup1parent")]
    [HideInInspector]
    protected Transform _MaterialRankup1Parent;
    [SerializeField]
    [UFGroup("MaterialRankup1")]
    [FormerlySerializedAs("_MaterialRankup1viewFirst")]
    [HideInInspector]
    protected System.Boolean _MaterialRankup1ViewFirst;
    /// <summary>
    /// The toggles default to true and are read in Bind, so turning one off before binding skips
    /// every binding gated by it.
    /// </summary>
    [UFToggleGroup("OnShowMaterialRequestRank2")]
    [HideInInspector]
    public bool _BindOnShowMaterialRequestRank2 = true;
    [UFToggleGroup("RightHeroView")]
    [HideInInspector]
    public bool _BindRightHeroView = true;
    [UFToggleGroup("CenterHeroView")]
    [HideInInspector]
    public bool _BindCenterHeroView = true;
    [UFToggleGroup("ClosePopupCommon")]
    [HideInInspector]
    public bool _BindClosePopupCommon = true;
    [UFToggleGroup("OnShowMaterialRequestRank1")]
    [HideInInspector]
    public bool _BindOnShowMaterialRequestRank1 = true;
    [UFToggleGroup("MaterialRankup2")]
    [HideInInspector]
    public bool _BindMaterialRankup2 = true;
    [UFToggleGroup("LeftHeroView")]
    [HideInInspector]
    public bool _BindLeftHeroView = true;
    [UFToggleGroup("MaterialRankup1")]
    [HideInInspector]
    public bool _BindMaterialRankup1 = true;
}
