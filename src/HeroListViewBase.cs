/*
 * Links a hero list view model to Unity UI: it seeds the model from serialized inspector fields,
 * wires properties, collections, buttons and commands in Bind, and offers empty virtual hooks for
 * a subclass to fill. Data moves both ways. InitializeViewModel copies inspector values into the
 * model once. Bind then subscribes the hooks so model changes reach the view. The Execute methods
 * send commands from the view back to the model. Each binding is gated by its own _Bind flag, and
 * Bind needs a view model attached because every step reads HeroList.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.Kernel;
using TMPro;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.Attributes;


/// <summary>
/// Extends HeroBoxContainerView, so the base.InitializeViewModel and base.Bind calls below set up
/// the inherited box container members before this class adds its own.
/// </summary>
public class HeroListViewBase : HeroBoxContainerView {
    /// <summary>
    /// A scene view whose view model becomes the list's MainHero in InitializeViewModel; if left
    /// null, MainHero is set to null.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _MainHero;
    
    /// <summary>
    /// Starting values copied into the model in InitializeViewModel. _TotalHero and _MaxHeroBoxSlot
    /// get no binding in Bind, so later changes to them do not reach this view through this class.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public int _TotalHero;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _CurrentSkinIndex;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public bool _IsShowArrowSkin;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsLockButton;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public int _MaxHeroBoxSlot;
    
    /// <summary>
    /// Passed as the last argument of BindProperty for IsLockButton; it decides whether
    /// IsLockButtonChanged fires on every assignment or only when the value differs. The other
    /// OnlyWhenChanged flags do the same for their properties.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsLockButtononlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsLockButton")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    protected bool _IsLockButtonOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("MainHero")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MainHeroonlyWhenChanged")]
    protected bool _MainHeroOnlyWhenChanged;
    
    /// <summary>
    /// Button wired to the ChangeHeroTab command in Bind when _BindChangeHeroTab is set; clicking
    /// it executes that command on the model.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("ChangeHeroTab")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ChangeHeroTabbutton")]
    protected UnityEngine.UI.Button _ChangeHeroTabButton;
    
    /// <summary>
    /// Transform that receives the views created for the Skills collection; passed with
    /// _SkillsViewFirst to BindToViewCollection.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Skills")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Skillsparent")]
    protected UnityEngine.Transform _SkillsParent;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Skills")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SkillsviewFirst")]
    [UnityEngine.SerializeField()]
    protected bool _SkillsViewFirst;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ChangeHeroMaterialTabbutton")]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("ChangeHeroMaterialTab")]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Button _ChangeHeroMaterialTabButton;
    
    [uFrame.MVVM.Attributes.UFGroup("PassiveSkills")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PassiveSkillsparent")]
    protected UnityEngine.Transform _PassiveSkillsParent;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PassiveSkillsviewFirst")]
    [uFrame.MVVM.Attributes.UFGroup("PassiveSkills")]
    [UnityEngine.HideInInspector()]
    protected bool _PassiveSkillsViewFirst;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsShowArrowSkinonlyWhenChanged")]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("IsShowArrowSkin")]
    [UnityEngine.HideInInspector()]
    protected bool _IsShowArrowSkinOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentSkinIndexonlyWhenChanged")]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("CurrentSkinIndex")]
    [UnityEngine.HideInInspector()]
    protected bool _CurrentSkinIndexOnlyWhenChanged;
    
    /// <summary>
    /// Toggles checked one by one in Bind. They default to true, so every binding is active;
    /// clearing one skips that binding, and this class then never calls the matching hook.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsLockButton")]
    public bool _BindIsLockButton = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("MainHero")]
    [UnityEngine.HideInInspector()]
    public bool _BindMainHero = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangeHeroTab")]
    public bool _BindChangeHeroTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Skills")]
    [UnityEngine.HideInInspector()]
    public bool _BindSkills = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangeHeroMaterialTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindChangeHeroMaterialTab = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroSkins")]
    public bool _BindHeroSkins = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("PassiveSkills")]
    [UnityEngine.HideInInspector()]
    public bool _BindPassiveSkills = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ChangeUserHeroSkin")]
    [UnityEngine.HideInInspector()]
    public bool _BindChangeUserHeroSkin = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsShowArrowSkin")]
    public bool _BindIsShowArrowSkin = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentSkinIndex")]
    [UnityEngine.HideInInspector()]
    public bool _BindCurrentSkinIndex = true;
    
    /// <summary>
    /// Returns the inherited identifier unchanged.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Tells the framework which view model type this view expects; HeroList casts to the same
    /// type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(HeroListViewModel);
        }
    }
    
    /// <summary>
    /// Direct cast of the attached view model: it throws InvalidCastException if a model of another
    /// type is attached, and it returns null before any is attached.
    /// </summary>
    public HeroListViewModel HeroList {
        get {
            return ((HeroListViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Seeds a freshly created model from the inspector fields. The base runs first so inherited
    /// fields are set before these, and the cast assumes model is a HeroListViewModel.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        HeroListViewModel heroListViewModel = ((HeroListViewModel)(model));
        // FetchViewModel gets the view model behind the referenced view. The as-cast yields null
        // when that model is not a HeroAnimationViewModel, so a wrong reference quietly clears
        // MainHero instead of throwing.
        heroListViewModel.MainHero = ((this._MainHero == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._MainHero) as HeroAnimationViewModel);
        heroListViewModel.TotalHero = this._TotalHero;
        heroListViewModel.CurrentSkinIndex = this._CurrentSkinIndex;
        heroListViewModel.IsShowArrowSkin = this._IsShowArrowSkin;
        heroListViewModel.IsLockButton = this._IsLockButton;
        heroListViewModel.MaxHeroBoxSlot = this._MaxHeroBoxSlot;
    }
    
    /// <summary>
    /// Runs base.Bind first so the inherited bindings exist, then adds each binding whose flag is
    /// set.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindIsLockButton) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroList.IsLockButtonProperty, this.IsLockButtonChanged, this._IsLockButtonOnlyWhenChanged);
        }
        if (this._BindMainHero) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroList.MainHeroProperty, this.MainHeroChanged, this._MainHeroOnlyWhenChanged);
        }
        // _BindChangeHeroTab gates two bindings: this button link and the ChangeHeroTabExecuted
        // subscription further down. Clearing it disables both, and _BindChangeHeroMaterialTab
        // works the same way for its pair.
        if (this._BindChangeHeroTab) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand(this, this._ChangeHeroTabButton, this.HeroList.ChangeHeroTab);
        }
        if (this._BindSkills) {
            // Builds a child view for each skill view model through SkillsCreateView, places it
            // under _SkillsParent, and reports each addition or removal to SkillsAdded or
            // SkillsRemoved.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.HeroList.Skills, this.SkillsCreateView, this.SkillsAdded, this.SkillsRemoved, this._SkillsParent, this._SkillsViewFirst);
        }
        if (this._BindChangeHeroMaterialTab) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand(this, this._ChangeHeroMaterialTabButton, this.HeroList.ChangeHeroMaterialTab);
        }
        if (this._BindHeroSkins) {
            // HeroSkins holds MasterHeroSkin items rather than view models, so it uses
            // BindCollection with add and remove callbacks and creates no views.
            uFrame.MVVM.Bindings.ViewBindings.BindCollection(this, this.HeroList.HeroSkins, this.HeroSkinsOnAdd, this.HeroSkinsOnRemove);
        }
        if (this._BindChangeHeroTab) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.HeroList.ChangeHeroTab, this.ChangeHeroTabExecuted);
        }
        if (this._BindChangeHeroMaterialTab) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.HeroList.ChangeHeroMaterialTab, this.ChangeHeroMaterialTabExecuted);
        }
        if (this._BindPassiveSkills) {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.HeroList.PassiveSkills, this.PassiveSkillsCreateView, this.PassiveSkillsAdded, this.PassiveSkillsRemoved, this._PassiveSkillsParent, this._PassiveSkillsViewFirst);
        }
        if (this._BindChangeUserHeroSkin) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.HeroList.ChangeUserHeroSkin, this.ChangeUserHeroSkinExecuted);
        }
        if (this._BindIsShowArrowSkin) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroList.IsShowArrowSkinProperty, this.IsShowArrowSkinChanged, this._IsShowArrowSkinOnlyWhenChanged);
        }
        if (this._BindCurrentSkinIndex) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroList.CurrentSkinIndexProperty, this.CurrentSkinIndexChanged, this._CurrentSkinIndexOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks invoked by the property bindings in Bind; a subclass overrides them to update
    /// the UI, and arg1 is the property value being reported.
    /// </summary>
    public virtual void IsLockButtonChanged(bool arg1) {
    }
    
    public virtual void MainHeroChanged(HeroAnimationViewModel arg1) {
    }
    
    /// <summary>
    /// Default factory for Skills views: InstantiateView builds a view for the given view model,
    /// and an override can change how each skill view is made.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase SkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void SkillsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void SkillsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void HeroSkinsOnAdd(MasterHeroSkin arg1) {
    }
    
    public virtual void HeroSkinsOnRemove(MasterHeroSkin arg1) {
    }
    
    /// <summary>
    /// Called through BindCommandExecuted when ChangeHeroTab runs; the command carries the Sender
    /// set by whoever pushed it, such as ExecuteChangeHeroTab.
    /// </summary>
    public virtual void ChangeHeroTabExecuted(ChangeHeroTabCommand command) {
    }
    
    public virtual void ChangeHeroMaterialTabExecuted(ChangeHeroMaterialTabCommand command) {
    }
    
    /// <summary>
    /// Same default factory as SkillsCreateView, used for the PassiveSkills collection and its
    /// _PassiveSkillsParent.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase PassiveSkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void PassiveSkillsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void PassiveSkillsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void ChangeUserHeroSkinExecuted(ChangeUserHeroSkinCommand command) {
    }
    
    public virtual void IsShowArrowSkinChanged(bool arg1) {
    }
    
    public virtual void CurrentSkinIndexChanged(int arg1) {
    }
    
    /// <summary>
    /// Builds a new command with the current view model as Sender, leaves any argument unset, and
    /// pushes it into the command stream with OnNext. Every Execute method below follows this shape
    /// and reads HeroList, so a view model must be attached.
    /// </summary>
    public virtual void ExecuteChangeLeader() {
        this.HeroList.ChangeLeader.OnNext(new ChangeLeaderCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteCloseCommonModel() {
        this.HeroList.CloseCommonModel.OnNext(new CloseCommonModelCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteOpenPopupHeroDetail() {
        this.HeroList.OpenPopupHeroDetail.OnNext(new OpenPopupHeroDetailCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteRemoveFromDeck() {
        this.HeroList.RemoveFromDeck.OnNext(new RemoveFromDeckCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteLockHero() {
        this.HeroList.LockHero.OnNext(new LockHeroCommand() {
                    Sender = this.HeroList});
    }
    
    /// <summary>
    /// Pushes into the same ChangeHeroMaterialTab command that the button bound in Bind executes,
    /// so both paths reach the same handlers on the model.
    /// </summary>
    public virtual void ExecuteChangeHeroMaterialTab() {
        this.HeroList.ChangeHeroMaterialTab.OnNext(new ChangeHeroMaterialTabCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteExpandHeroBox() {
        this.HeroList.ExpandHeroBox.OnNext(new ExpandHeroBoxCommand() {
                    Sender = this.HeroList});
    }
    
    public virtual void ExecuteChangeUserHeroSkin() {
        this.HeroList.ChangeUserHeroSkin.OnNext(new ChangeUserHeroSkinCommand() {
                    Sender = this.HeroList});
    }
    
    /// <summary>
    /// Same command stream that _ChangeHeroTabButton triggers; a push from here also reaches
    /// ChangeHeroTabExecuted when that subscription is bound.
    /// </summary>
    public virtual void ExecuteChangeHeroTab() {
        this.HeroList.ChangeHeroTab.OnNext(new ChangeHeroTabCommand() {
                    Sender = this.HeroList});
    }
}
