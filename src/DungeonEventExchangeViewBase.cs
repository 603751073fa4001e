/*
 * Connects a DungeonEventExchangeViewModel to a Unity scene object by seeding the model from
 * serialized inspector fields and then binding its members to overridable hooks.
 * InitializeViewModel turns the inspector view references into view models and copies the reward
 * type. Bind then reads the _Bind* toggles and wires up to three pack collections, six
 * current-selection properties and three commands. Pack entries get child views from the
 * *CreateView methods, placed under the matching parent transform. All hooks here are empty or
 * return the default view, so subclasses supply behaviour, and the Execute methods push commands
 * onto the model's signals with the model as sender.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;

public class DungeonEventExchangeViewBase : ViewBase {
        /// <summary>
        /// Inspector references to scene views whose view models become the model's current avatar,
        /// packs, hero and equip. They are serialized but hidden in the inspector, and
        /// InitializeViewModel converts each one through ViewService.
        /// </summary>
        [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentAvatar;


    [SerializeField]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CurrentAvatarPack;


    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentHeroPack;


    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("View Model Properties")]
    public ViewBase _CurrentHero;


    [SerializeField]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CurrentEquipPack;


    /// <summary>
    /// An enum value, unlike its neighbours, so InitializeViewModel copies it straight into
    /// CurrentType without any view lookup.
    /// </summary>
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("View Model Properties")]
    public RewardType _CurrentType;


    [SerializeField]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CurrentEquip;

        /// <summary>
        /// Parent transform for the child views created for HeroPacks entries, passed to
        /// BindToViewCollection together with _HeroPacksViewFirst. FormerlySerializedAs lets values
        /// saved in scenes or prefabs under the listed lowercase name still load into this field.
        /// </summary>
        [UFGroup("HeroPacks")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroPacksparent")]
    protected Transform _HeroPacksParent;


    
    [SerializeField]
    [UFGroup("HeroPacks")]
    [UnityEngine.HideInInspector]
    [FormerlySerializedAs("_HeroPacksviewFirst")]
    protected bool _HeroPacksViewFirst;

        /// <summary>
        /// Each *OnlyWhenChanged flag is passed as the last argument of the matching BindProperty
        /// call in Bind, so it only matters when that member's _Bind toggle is true.
        /// </summary>
        [SerializeField]
    [HideInInspector]
    [UFGroup("CurrentEquip")]
    [FormerlySerializedAs("_CurrentEquiponlyWhenChanged")]
    protected bool _CurrentEquipOnlyWhenChanged;


    [FormerlySerializedAs("_CurrentAvatarPackonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("CurrentAvatarPack")]
    protected bool _CurrentAvatarPackOnlyWhenChanged;


    [FormerlySerializedAs("_CurrentHeroPackonlyWhenChanged")]
    [UnityEngine.HideInInspector]
    [UFGroup("CurrentHeroPack")]
    [SerializeField]
    protected bool _CurrentHeroPackOnlyWhenChanged;


    [SerializeField]
    [FormerlySerializedAs("_EquipPacksparent")]
    [UnityEngine.HideInInspector]
    [UFGroup("EquipPacks")]
    protected Transform _EquipPacksParent;


    [FormerlySerializedAs("_EquipPacksviewFirst")]
    [UFGroup("EquipPacks")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    protected bool _EquipPacksViewFirst;

        [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_CurrentAvataronlyWhenChanged")]
    [UFGroup("CurrentAvatar")]
    protected bool _CurrentAvatarOnlyWhenChanged;


    [UFGroup("CurrentEquipPack")]
    [SerializeField]
    [FormerlySerializedAs("_CurrentEquipPackonlyWhenChanged")]
    [UnityEngine.HideInInspector]
    protected bool _CurrentEquipPackOnlyWhenChanged;


    [HideInInspector]
    [FormerlySerializedAs("_CurrentHeroonlyWhenChanged")]
    [UFGroup("CurrentHero")]
    [SerializeField]
    protected bool _CurrentHeroOnlyWhenChanged;

        [SerializeField]
    [FormerlySerializedAs("_AvatarPacksparent")]
    [UFGroup("AvatarPacks")]
    [HideInInspector]
    protected Transform _AvatarPacksParent;


    
    [HideInInspector]
    [SerializeField]
    [UFGroup("AvatarPacks")]
    [FormerlySerializedAs("_AvatarPacksviewFirst")]
    protected bool _AvatarPacksViewFirst;

        [SerializeField]
    [FormerlySerializedAs("_CurrentTypeonlyWhenChanged")]
    [UFGroup("CurrentType")]
    [UnityEngine.HideInInspector]
    protected bool _CurrentTypeOnlyWhenChanged;


    
    /// <summary>
    /// Each _Bind* toggle is read once inside Bind. Setting one false before Bind skips that
    /// collection, property or command subscription, and changing it afterwards has no effect
    /// unless Bind runs again.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("HeroPacks")]
    public bool _BindHeroPacks = true;


    
    [UnityEngine.HideInInspector]
    [UFToggleGroup("CurrentEquip")]
    public bool _BindCurrentEquip = true;


    
    [HideInInspector]
    [UFToggleGroup("CurrentAvatarPack")]
    public bool _BindCurrentAvatarPack = true;


    
    [UnityEngine.HideInInspector]
    [UFToggleGroup("CurrentHeroPack")]
    public bool _BindCurrentHeroPack = true;


    
    [UnityEngine.HideInInspector]
    [UFToggleGroup("EquipPacks")]
    public bool _BindEquipPacks = true;


    
    /// <summary>
    /// Command toggles such as this one gate a BindCommandExecuted subscription rather than a
    /// property or collection binding.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UFToggleGroup("UpdateDungeonEventPacks")]
    public bool _BindUpdateDungeonEventPacks = true;


    [UFToggleGroup("CurrentAvatar")]
    [HideInInspector]
    public bool _BindCurrentAvatar = true;


    [HideInInspector]
    [UFToggleGroup("CurrentEquipPack")]
    public bool _BindCurrentEquipPack = true;


    
    [HideInInspector]
    [UFToggleGroup("CurrentHero")]
    public bool _BindCurrentHero = true;


    
    [UFToggleGroup("AvatarPacks")]
    [HideInInspector]
    public bool _BindAvatarPacks = true;


    [UnityEngine.HideInInspector]
    [UFToggleGroup("ExchangeDungeonEventPack")]
    public bool _BindExchangeDungeonEventPack = true;


    
    [UFToggleGroup("ReloadDungeonEventExchange")]
    [HideInInspector]
    public bool _BindReloadDungeonEventExchange = true;


    
    [UnityEngine.HideInInspector]
    [UFToggleGroup("CurrentType")]
    public bool _BindCurrentType = true;

    

    /// <summary>
    /// Returns the base identifier unchanged, so this view adds no identifier logic of its own.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Declares the view model type this view expects; DungeonEventExchange below casts to the same
    /// type.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(DungeonEventExchangeViewModel);
        }
    }
    
    public  DungeonEventExchangeViewModel DungeonEventExchange {
        get {
            // A hard cast: it throws InvalidCastException if the bound model has another type and
            // yields null when no model is set. Bind and all three Execute methods go through it,
            // so they need a DungeonEventExchangeViewModel in place.
            return ((DungeonEventExchangeViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var concreteModel = ((DungeonEventExchangeViewModel)(model));
        // Each view reference is resolved with ViewService.FetchViewModel and then cast with as. A
        // null field gives null, and a view holding a model of another type also gives null rather
        // than throwing. For example, pointing _CurrentHero at a view with an EquipViewModel
        // leaves CurrentHero null.
        concreteModel.CurrentAvatar = _CurrentAvatar == null ? null : ViewService.FetchViewModel(_CurrentAvatar) as HeroSkinIconViewModel;
        concreteModel.CurrentAvatarPack = _CurrentAvatarPack == null ? null : ViewService.FetchViewModel(_CurrentAvatarPack) as DungeonExchangePackViewModel;
        concreteModel.CurrentHeroPack = _CurrentHeroPack == null ? null : ViewService.FetchViewModel(_CurrentHeroPack) as DungeonExchangePackViewModel;
        concreteModel.CurrentHero = _CurrentHero == null ? null : ViewService.FetchViewModel(_CurrentHero) as HeroDetailViewModel;
        concreteModel.CurrentEquipPack = _CurrentEquipPack == null ? null : ViewService.FetchViewModel(_CurrentEquipPack) as DungeonExchangePackViewModel;
        concreteModel.CurrentType = _CurrentType;
        concreteModel.CurrentEquip = _CurrentEquip == null ? null : ViewService.FetchViewModel(_CurrentEquip) as EquipViewModel;
    }
    
    public override void Bind() {
        // The base binding runs first. After it, each block below subscribes one model member only
        // if its toggle is true.
        base.Bind();
        if (_BindHeroPacks) {
            // Each item in HeroPacks gets a view from HeroPacksCreateView under _HeroPacksParent.
            // HeroPacksAdded and HeroPacksRemoved are then called with those views as items enter
            // or leave.
            this.BindToViewCollection<DungeonExchangePackViewModel>(this.DungeonEventExchange.HeroPacks, HeroPacksCreateView, HeroPacksAdded, HeroPacksRemoved, _HeroPacksParent, _HeroPacksViewFirst);
        }
        if (_BindCurrentEquip) {
            // Property bindings deliver the new value to the named hook; for view model types that
            // value can be null when InitializeViewModel found no matching view.
            this.BindProperty<EquipViewModel>(this.DungeonEventExchange.CurrentEquipProperty, CurrentEquipChanged, _CurrentEquipOnlyWhenChanged);
        }
        if (_BindCurrentAvatarPack) {
            this.BindProperty<DungeonExchangePackViewModel>(this.DungeonEventExchange.CurrentAvatarPackProperty, CurrentAvatarPackChanged, _CurrentAvatarPackOnlyWhenChanged);
        }
        if (_BindCurrentHeroPack) {
            this.BindProperty<DungeonExchangePackViewModel>(this.DungeonEventExchange.CurrentHeroPackProperty, CurrentHeroPackChanged, _CurrentHeroPackOnlyWhenChanged);
        }
        if (_BindEquipPacks) {
            // Follows the same pattern as HeroPacks, using EquipPacks with its own parent and
            // view-first flag.
            this.BindToViewCollection<DungeonExchangePackViewModel>(this.DungeonEventExchange.EquipPacks, EquipPacksCreateView, EquipPacksAdded, EquipPacksRemoved, _EquipPacksParent, _EquipPacksViewFirst);
        }
        if (_BindUpdateDungeonEventPacks) {
            // Calls UpdateDungeonEventPacksExecuted for commands arriving on the model's
            // UpdateDungeonEventPacks signal, including those pushed by
            // ExecuteUpdateDungeonEventPacks.
            this.BindCommandExecuted<UpdateDungeonEventPacksCommand>(this.DungeonEventExchange.UpdateDungeonEventPacks, UpdateDungeonEventPacksExecuted);
        }
        if (_BindCurrentAvatar) {
            this.BindProperty<HeroSkinIconViewModel>(this.DungeonEventExchange.CurrentAvatarProperty, CurrentAvatarChanged, _CurrentAvatarOnlyWhenChanged);
        }
        if (_BindCurrentEquipPack) {
            this.BindProperty<DungeonExchangePackViewModel>(this.DungeonEventExchange.CurrentEquipPackProperty, CurrentEquipPackChanged, _CurrentEquipPackOnlyWhenChanged);
        }
        if (_BindCurrentHero) {
            this.BindProperty<HeroDetailViewModel>(this.DungeonEventExchange.CurrentHeroProperty, CurrentHeroChanged, _CurrentHeroOnlyWhenChanged);
        }
        if (_BindAvatarPacks) {
            // The third collection binding, for AvatarPacks; all three collections hold
            // DungeonExchangePackViewModel items.
            this.BindToViewCollection<DungeonExchangePackViewModel>(this.DungeonEventExchange.AvatarPacks, AvatarPacksCreateView, AvatarPacksAdded, AvatarPacksRemoved, _AvatarPacksParent, _AvatarPacksViewFirst);
        }
        if (_BindExchangeDungeonEventPack) {
            this.BindCommandExecuted<ExchangeDungeonEventPackCommand>(this.DungeonEventExchange.ExchangeDungeonEventPack, ExchangeDungeonEventPackExecuted);
        }
        if (_BindReloadDungeonEventExchange) {
            this.BindCommandExecuted<ReloadDungeonEventExchangeCommand>(this.DungeonEventExchange.ReloadDungeonEventExchange, ReloadDungeonEventExchangeExecuted);
        }
        if (_BindCurrentType) {
            this.BindProperty<RewardType>(this.DungeonEventExchange.CurrentTypeProperty, CurrentTypeChanged, _CurrentTypeOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// The default factory instantiates a view for the given pack model; overriding it changes how
    /// every HeroPacks entry is built.
    /// </summary>
    public virtual ViewBase HeroPacksCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty hook; overrides receive each pack view as it joins the collection.
    /// </summary>
    public virtual void HeroPacksAdded(ViewBase view) {
    }
    
    public virtual void HeroPacksRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Empty change hook; overrides receive the new CurrentEquip value whenever the binding fires.
    /// </summary>
    public virtual void CurrentEquipChanged(EquipViewModel arg1) {
    }
    
    public virtual void CurrentAvatarPackChanged(DungeonExchangePackViewModel arg1) {
    }
    
    public virtual void CurrentHeroPackChanged(DungeonExchangePackViewModel arg1) {
    }
    
    public virtual ViewBase EquipPacksCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void EquipPacksAdded(ViewBase view) {
    }
    
    public virtual void EquipPacksRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Empty hook; runs only if _BindUpdateDungeonEventPacks was true at Bind.
    /// </summary>
    public virtual void UpdateDungeonEventPacksExecuted(UpdateDungeonEventPacksCommand command) {
    }
    
    public virtual void CurrentAvatarChanged(HeroSkinIconViewModel arg1) {
    }
    
    public virtual void CurrentEquipPackChanged(DungeonExchangePackViewModel arg1) {
    }
    
    public virtual void CurrentHeroChanged(HeroDetailViewModel arg1) {
    }
    
    public virtual ViewBase AvatarPacksCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void AvatarPacksAdded(ViewBase view) {
    }
    
    public virtual void AvatarPacksRemoved(ViewBase view) {
    }
    
    public virtual void ExchangeDungeonEventPackExecuted(ExchangeDungeonEventPackCommand command) {
    }
    
    public virtual void ReloadDungeonEventExchangeExecuted(ReloadDungeonEventExchangeCommand command) {
    }
    
    public virtual void CurrentTypeChanged(RewardType arg1) {
    }
    
    /// <summary>
    /// Pushes a new command onto UpdateDungeonEventPacks with the model as Sender. Any subscriber
    /// receives it, including this view's UpdateDungeonEventPacksExecuted when that binding is
    /// active.
    /// </summary>
    public virtual void ExecuteUpdateDungeonEventPacks() {
        this.DungeonEventExchange.UpdateDungeonEventPacks.OnNext(new UpdateDungeonEventPacksCommand() {
            Sender = this.DungeonEventExchange,
        });
    }
    
    /// <summary>
    /// Works the same way for ExchangeDungeonEventPack; the command carries only the sender, and no
    /// pack is attached here.
    /// </summary>
    public virtual void ExecuteExchangeDungeonEventPack() {
        this.DungeonEventExchange.ExchangeDungeonEventPack.OnNext(new ExchangeDungeonEventPackCommand() {
            Sender = this.DungeonEventExchange,
        });
    }
    
    /// <summary>
    /// Works the same way for ReloadDungeonEventExchange, reaching
    /// ReloadDungeonEventExchangeExecuted when it is bound.
    /// </summary>
    public virtual void ExecuteReloadDungeonEventExchange() {
        this.DungeonEventExchange.ReloadDungeonEventExchange.OnNext(new ReloadDungeonEventExchangeCommand() {
            Sender = this.DungeonEventExchange,
        });
    }
}
