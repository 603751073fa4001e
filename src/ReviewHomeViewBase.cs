/*
 * Links a ReviewHomeViewModel to inspector settings. InitializeViewModel copies three plain values
 * straight into the model and fills CurrentMotion and CurrentSkin from views placed in the
 * inspector. Bind, gated by one _Bind* toggle per member, then wires things up in three ways:
 * property changes go to overridable hooks, four buttons go to their commands, and three
 * collections are bound. Heroes is bound as plain add and remove callbacks, while Skins and
 * Motions each get child views created under their own parent Transform. The Execute methods
 * publish new commands with this view model as Sender.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class ReviewHomeViewBase : ViewBase
{
    /// <summary>
    /// Starting values that InitializeViewModel writes into Scale, IsShowHeroes and Current, in
    /// that order, before any binding exists.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public float _Scale;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsShowHeroes;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _Current;
    /// <summary>
    /// Views whose view models become CurrentMotion and CurrentSkin. An empty slot, or a view model
    /// of another type, leaves the property null.
    /// </summary>
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public ViewBase _CurrentMotion;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public ViewBase _CurrentSkin;
    /// <summary>
    /// Passed to BindProperty as its only-when-changed argument for IsShowHeroes. The other
    /// *OnlyWhenChanged fields play the same part for their own properties.
    /// </summary>
    [UFGroup("IsShowHeroes")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_IsShowHeroesonlyWhenChanged")]
    protected bool _IsShowHeroesOnlyWhenChanged;
    [HideInInspector]
    
    
    [SerializeField]
    [FormerlySerializedAs("_CurrentonlyWhenChanged")]
    [UFGroup("Current")]
    protected bool _CurrentOnlyWhenChanged;
    /// <summary>
    /// Each button field is passed as it stands to BindButtonToCommand while its toggle is on, so
    /// it must be assigned for that binding to have a button.
    /// </summary>
    [HideInInspector]
    [FormerlySerializedAs("_ReviewSelectMonsterbutton")]
    [SerializeField]
    
    [UFGroup("ReviewSelectMonster")]
    protected Button _ReviewSelectMonsterButton;
    [FormerlySerializedAs("_ReviewToMonsterDetailbutton")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("ReviewToMonsterDetail")]
    protected Button _ReviewToMonsterDetailButton;
    [UFGroup("CurrentMotion")]
    [FormerlySerializedAs("_CurrentMotiononlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _CurrentMotionOnlyWhenChanged;
    [HideInInspector]
    [FormerlySerializedAs("_ReviewToCommonEffectbutton")]
    [SerializeField]
    
    [UFGroup("ReviewToCommonEffect")]
    protected Button _ReviewToCommonEffectButton;
    [SerializeField]
    [HideInInspector]
    [UFGroup("ReviewToBattle")]
    [FormerlySerializedAs("_ReviewToBattlebutton")]
    protected Button _ReviewToBattleButton;
    
    /// <summary>
    /// Parent Transform and view-first flag for the Skins views. They are handed unchanged to
    /// BindToViewCollection.
    /// </summary>
    [FormerlySerializedAs("_Skinsparent")]
    [UFGroup("Skins")]
    [SerializeField]
    [HideInInspector]
    protected Transform _SkinsParent;
    [FormerlySerializedAs("_SkinsviewFirst")]
    [UFGroup("Skins")]
    [SerializeField]
    [HideInInspector]
    protected bool _SkinsViewFirst;
    [SerializeField]
    [FormerlySerializedAs("_CurrentSkinonlyWhenChanged")]
    [HideInInspector]
    [UFGroup("CurrentSkin")]
    protected bool _CurrentSkinOnlyWhenChanged;
    [UFGroup("Scale")]
    [HideInInspector]
    [FormerlySerializedAs("_ScaleonlyWhenChanged")]
    [SerializeField]
    protected bool _ScaleOnlyWhenChanged;
    
    /// <summary>
    /// The same pair of settings for the Motions views.
    /// </summary>
    [FormerlySerializedAs("_Motionsparent")]
    [UFGroup("Motions")]
    [SerializeField]
    [HideInInspector]
    protected Transform _MotionsParent;
    
    [UFGroup("Motions")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_MotionsviewFirst")]
    protected bool _MotionsViewFirst;
    [UFToggleGroup("IsShowHeroes")]
    [HideInInspector]
    
    
    
    public bool _BindIsShowHeroes = true;
    /// <summary>
    /// Controls the Heroes binding. Unlike Skins and Motions, Heroes has no parent Transform
    /// because Bind creates no views for it.
    /// </summary>
    [UFToggleGroup("Heroes")]
    [HideInInspector]
    
    
    
    public bool _BindHeroes = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("Current")]
    public bool _BindCurrent = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReviewSelectMonster")]
    public bool _BindReviewSelectMonster = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReviewToMonsterDetail")]
    public bool _BindReviewToMonsterDetail = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("CurrentMotion")]
    public bool _BindCurrentMotion = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReviewToCommonEffect")]
    public bool _BindReviewToCommonEffect = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("ReviewToBattle")]
    public bool _BindReviewToBattle = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("Skins")]
    public bool _BindSkins = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("CurrentSkin")]
    public bool _BindCurrentSkin = true;
    [UFToggleGroup("Scale")]
    [HideInInspector]
    public bool _BindScale = true;
    [HideInInspector]
    
    
    
    [UFToggleGroup("Motions")]
    public bool _BindMotions = true;
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType
    {
        get { return typeof(ReviewHomeViewModel); }
    }
    public ReviewHomeViewModel ReviewHome
    {
        get { return (ReviewHomeViewModel)ViewModelObject; }
    }
    /// <summary>
    /// The base initialization runs first. The copied fields are then applied on top, so they
    /// decide the starting values.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var viewModel = ((ReviewHomeViewModel)model);
        viewModel.Scale = _Scale;
        viewModel.IsShowHeroes = _IsShowHeroes;
        viewModel.Current = _Current;
        // The as casts turn a view model of the wrong type into null instead of throwing.
        viewModel.CurrentMotion = this._CurrentMotion == null ? null : ViewService.FetchViewModel(this._CurrentMotion) as ReviewMotionViewModel;
        viewModel.CurrentSkin = this._CurrentSkin == null ? null : ViewService.FetchViewModel(this._CurrentSkin) as HeroSkinItemViewModel;
        
    }
    
    public override void Bind()
    {
        base.Bind();
        
        if (_BindIsShowHeroes)
        {
            ViewBindings.BindProperty(this, this.ReviewHome.IsShowHeroesProperty, IsShowHeroesChanged, _IsShowHeroesOnlyWhenChanged);
        }
        if (_BindHeroes)
        {
            // BindCollection passes each HeroAnimationViewModel straight to HeroesOnAdd or
            // HeroesOnRemove, and no view is instantiated for Heroes.
            ViewBindings.BindCollection(this, this.ReviewHome.Heroes, HeroesOnAdd, HeroesOnRemove);
        }
        if (_BindCurrent)
        {
            ViewBindings.BindProperty(this, this.ReviewHome.CurrentProperty, CurrentChanged, _CurrentOnlyWhenChanged);
        }
        if (_BindReviewSelectMonster)
        {
            // The four button bindings run in Bind order: ReviewSelectMonster,
            // ReviewToMonsterDetail, ReviewToCommonEffect, ReviewToBattle. Each is gated by its
            // own toggle.
            UGUIExtensions.BindButtonToCommand(this, _ReviewSelectMonsterButton, this.ReviewHome.ReviewSelectMonster);
        }
        if (_BindReviewToMonsterDetail)
        {
            UGUIExtensions.BindButtonToCommand(this, _ReviewToMonsterDetailButton, this.ReviewHome.ReviewToMonsterDetail);
        }
        if (_BindCurrentMotion)
        {
            ViewBindings.BindProperty(this, this.ReviewHome.CurrentMotionProperty, CurrentMotionChanged, _CurrentMotionOnlyWhenChanged);
        }
        if (_BindReviewToCommonEffect)
        {
            UGUIExtensions.BindButtonToCommand(this, _ReviewToCommonEffectButton, this.ReviewHome.ReviewToCommonEffect);
        }
        if (_BindReviewToBattle)
        {
            UGUIExtensions.BindButtonToCommand(this, _ReviewToBattleButton, this.ReviewHome.ReviewToBattle);
        }
        
        if (_BindSkins)
        {
            // SkinsCreateView builds a view for each skin, placed under _SkinsParent. SkinsAdded
            // and SkinsRemoved get the resulting views.
            ViewBindings.BindToViewCollection(this, this.ReviewHome.Skins, SkinsCreateView, SkinsAdded, SkinsRemoved, _SkinsParent, _SkinsViewFirst);
        }
        if (_BindCurrentSkin)
        {
            ViewBindings.BindProperty(this, this.ReviewHome.CurrentSkinProperty, CurrentSkinChanged, _CurrentSkinOnlyWhenChanged);
        }
        if (_BindScale)
        {
            ViewBindings.BindProperty(this, this.ReviewHome.ScaleProperty, ScaleChanged, _ScaleOnlyWhenChanged);
        }
        if (_BindMotions)
        {
            // Motions is bound the same way as Skins, with its own hooks and parent.
            ViewBindings.BindToViewCollection(this, this.ReviewHome.Motions, MotionsCreateView, MotionsAdded, MotionsRemoved, _MotionsParent, _MotionsViewFirst);
        }
    
    }
    //View Model Change Executions
    public virtual void IsShowHeroesChanged (bool arg1)
    {
    }
    
    
    
    /// <summary>
    /// Receives view models rather than views, because Heroes is bound without creating views.
    /// </summary>
    public virtual void HeroesOnAdd(HeroAnimationViewModel arg1)
    {
    }
    public virtual void HeroesOnRemove(HeroAnimationViewModel arg1)
    {
    }
    /// <summary>
    /// Receives the new int value of Current, starting from the _Current value set at
    /// initialization.
    /// </summary>
    public virtual void CurrentChanged (int arg1)
    {
    }
    
    
    public virtual void CurrentMotionChanged (ReviewMotionViewModel arg1)
    {
    }
    
    
    
    //Collection Bindings    
    public virtual ViewBase SkinsCreateView(ViewModel viewModel)
    {
        // The base version passes the item's view model to ViewBase.InstantiateView. Override this
        // to build something else for each skin.
        return base.InstantiateView(viewModel);
    }
    public virtual void SkinsAdded(ViewBase view)
    {
    }
    public virtual void SkinsRemoved(ViewBase view)
    {
    }
    public virtual void CurrentSkinChanged (HeroSkinItemViewModel arg1)
    {
    }
    
    /// <summary>
    /// Receives the new float value of Scale. The hook is empty here, so it has no effect until a
    /// subclass overrides it.
    /// </summary>
    public virtual void ScaleChanged (float arg1)
    {
    }
    
    
    
    
    //Collection Bindings    
    public virtual ViewBase MotionsCreateView(ViewModel viewModel)
    {
        // Default creation of the view for each motion item, the same as SkinsCreateView.
        return base.InstantiateView(viewModel);
    }
    public virtual void MotionsAdded(ViewBase view)
    {
    }
    public virtual void MotionsRemoved(ViewBase view)
    {
    }
    //Command Execute Methods
    public virtual void ExecuteReloadReviewHome()
    {
        // No button is bound to ReloadReviewHome, so the command is raised only when this method
        // is called.
        ReviewHome.ReloadReviewHome.OnNext(new ReloadReviewHomeCommand() { Sender = ReviewHome});
    }
    public virtual void ExecuteReviewToMonsterDetail()
    {
        ReviewHome.ReviewToMonsterDetail.OnNext(new ReviewToMonsterDetailCommand() { Sender = ReviewHome});
    }
    public virtual void ExecuteReviewToCommonEffect()
    {
        ReviewHome.ReviewToCommonEffect.OnNext(new ReviewToCommonEffectCommand() { Sender = ReviewHome});
    }
    public virtual void ExecuteReviewSelectMonster()
    {
        ReviewHome.ReviewSelectMonster.OnNext(new ReviewSelectMonsterCommand() { Sender = ReviewHome});
    }
    public virtual void ExecuteReviewToBattle()
    {
        ReviewHome.ReviewToBattle.OnNext(new ReviewToBattleCommand() { Sender = ReviewHome});
    }
    /// <summary>
    /// ReviewReloadSkins likewise has no button binding in Bind. Calling this method is the way
    /// shown here to publish it.
    /// </summary>
    public virtual void ExecuteReviewReloadSkins()
    {
        ReviewHome.ReviewReloadSkins.OnNext(new ReviewReloadSkinsCommand() { Sender = ReviewHome});
    }

}
