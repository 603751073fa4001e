/*
 * A uFrame MVVM view base that connects a Unity object to a DungeonCommonExchangeViewModel.
 * Inspector-serialized references to other views are turned into their view models and copied onto
 * this view model in InitializeViewModel, together with a RewardType value. Bind subscribes three
 * pack collections, seven properties and three commands to virtual hook methods. Each subscription
 * is guarded by its own toggle field. The Execute methods push new command objects into the view
 * model's command streams, which then reach the matching Executed hooks when those are bound.
 */
using System;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;



/// <summary>
/// Every hook here is virtual, and all but the three CreateView methods have empty bodies. A
/// derived view adds behaviour by overriding them, without changing the binding code.
/// </summary>
public class DungeonCommonExchangeViewBase : global::uFrame.MVVM.Views.ViewBase 
{
    
    /// <summary>
    /// Holds another view, not a view model. InitializeViewModel fetches that view's model and
    /// casts it to EquipViewModel. An unset field, or a view whose model is of another type, leaves
    /// vm.CurrentEquip null.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentEquip;
    
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentAvatarPack;
    
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentEquipPack;
    
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentAvatar;
    
    /// <summary>
    /// Unlike the neighbouring fields, this holds a plain RewardType value. It is copied straight
    /// onto vm.CurrentType, with no view lookup.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public RewardType _CurrentType;
    
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentHeroPack;
    
    [global::uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    public global::uFrame.MVVM.Views.ViewBase _CurrentHero;
    
    /// <summary>
    /// Passed as the parent transform to BindToViewCollection for the EquipPacks collection. It is
    /// paired with _EquipPacksViewFirst, which is passed as that call's last argument.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFGroup("EquipPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_EquipPacksparent")]
    protected  UnityEngine.Transform _EquipPacksParent;
    
    /// <summary>
    /// Forwarded unchanged as the final argument of the EquipPacks collection binding. This class
    /// never reads it itself.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFGroup("EquipPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_EquipPacksviewFirst")]
    protected  bool _EquipPacksViewFirst;
    
    [global::uFrame.MVVM.Attributes.UFGroup("AvatarPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_AvatarPacksparent")]
    protected  UnityEngine.Transform _AvatarPacksParent;
    
    [global::uFrame.MVVM.Attributes.UFGroup("AvatarPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_AvatarPacksviewFirst")]
    protected  bool _AvatarPacksViewFirst;
    
    /// <summary>
    /// Each OnlyWhenChanged flag is passed as the last argument of its BindProperty call. Changing
    /// one changes how that property's Changed hook is invoked, not whether it is bound.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentAvatar")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentAvataronlyWhenChanged")]
    protected  bool _CurrentAvatarOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentType")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentTypeonlyWhenChanged")]
    protected  bool _CurrentTypeOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentAvatarPack")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentAvatarPackonlyWhenChanged")]
    protected  bool _CurrentAvatarPackOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentHeroPack")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentHeroPackonlyWhenChanged")]
    protected  bool _CurrentHeroPackOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentEquipPack")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentEquipPackonlyWhenChanged")]
    protected  bool _CurrentEquipPackOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentHero")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentHeroonlyWhenChanged")]
    protected  bool _CurrentHeroOnlyWhenChanged;
    
    [global::uFrame.MVVM.Attributes.UFGroup("HeroPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroPacksparent")]
    protected  UnityEngine.Transform _HeroPacksParent;
    
    [global::uFrame.MVVM.Attributes.UFGroup("HeroPacks")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_HeroPacksviewFirst")]
    protected  bool _HeroPacksViewFirst;
    
    [global::uFrame.MVVM.Attributes.UFGroup("CurrentEquip")]
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentEquiponlyWhenChanged")]
    protected  bool _CurrentEquipOnlyWhenChanged;
    
    /// <summary>
    /// The _Bind toggles all default to true. When one is set false, Bind skips that subscription
    /// entirely, so the matching hook is never called by this class.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFToggleGroup("EquipPacks")]
    [UnityEngine.HideInInspector]
    public  bool _BindEquipPacks = true;
    
    /// <summary>
    /// Controls the ReloadDungeonCommonExchange command binding. Clearing it stops
    /// ReloadDungeonCommonExchangeExecuted from being invoked by Bind's subscription, but
    /// ExecuteReloadDungeonCommonExchange still pushes commands into the stream.
    /// </summary>
    [global::uFrame.MVVM.Attributes.UFToggleGroup("ReloadDungeonCommonExchange")]
    [UnityEngine.HideInInspector]
    public  bool _BindReloadDungeonCommonExchange = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentAvatar")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentAvatar = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("ExchangeDungeonCommonPack")]
    [UnityEngine.HideInInspector]
    public  bool _BindExchangeDungeonCommonPack = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentHeroPack")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentHeroPack = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentHero")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentHero = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentEquip")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentEquip = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("UpdateDungeonCommonPacks")]
    [UnityEngine.HideInInspector]
    public  bool _BindUpdateDungeonCommonPacks = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("HeroPacks")]
    [UnityEngine.HideInInspector]
    public  bool _BindHeroPacks = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("AvatarPacks")]
    [UnityEngine.HideInInspector]
    public  bool _BindAvatarPacks = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentType")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentType = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentAvatarPack")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentAvatarPack = true;
    
    [global::uFrame.MVVM.Attributes.UFToggleGroup("CurrentEquipPack")]
    [UnityEngine.HideInInspector]
    public  bool _BindCurrentEquipPack = true;
    
    /// <summary>
    /// Adds nothing over the base identifier. It is overridden here so a subclass can override it
    /// further.
    /// </summary>
    public  override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Must name the same type that the DungeonCommonExchange property and InitializeViewModel cast
    /// to; otherwise those casts throw.
    /// </summary>
    public  override global::System.Type ViewModelType
    {
        get
        {
            return typeof(DungeonCommonExchangeViewModel);
        }
    }
    /// <summary>
    /// Typed access to ViewModelObject. The direct cast throws InvalidCastException if a model of
    /// another type is assigned. Bind and the Execute methods call it on every use, so a view model
    /// must be present before they run.
    /// </summary>
    public  DungeonCommonExchangeViewModel DungeonCommonExchange
    {
        get
        {
            return (DungeonCommonExchangeViewModel)base.ViewModelObject;
        }
    }
    /// <summary>
    /// Runs the base initialization first, then overwrites the seven model-linked properties from
    /// the serialized fields.
    /// </summary>
    protected  override void InitializeViewModel(global::uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // A direct cast, so a model of the wrong type fails here at once instead of yielding null.
        var vm = (DungeonCommonExchangeViewModel)model;
        // Every view-reference line follows the same pattern. A null field gives null without a
        // lookup. Otherwise FetchViewModel is called and the result is converted with as, which
        // also yields null on a type mismatch. For example, a _CurrentEquip view holding a
        // HeroIconViewModel leaves CurrentEquip null.
        vm.CurrentEquip = (this._CurrentEquip == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentEquip) as EquipViewModel;
        // All three pack fields are converted to DungeonExchangePackViewModel, so the same pack
        // view may be assigned to more than one of them.
        vm.CurrentAvatarPack = (this._CurrentAvatarPack == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentAvatarPack) as DungeonExchangePackViewModel;
        vm.CurrentEquipPack = (this._CurrentEquipPack == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentEquipPack) as DungeonExchangePackViewModel;
        // _CurrentAvatar resolves to HeroIconViewModel, while _CurrentHero resolves to
        // HeroDetailViewModel.
        vm.CurrentAvatar = (this._CurrentAvatar == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentAvatar) as HeroIconViewModel;
        vm.CurrentType = this._CurrentType;
        vm.CurrentHeroPack = (this._CurrentHeroPack == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentHeroPack) as DungeonExchangePackViewModel;
        vm.CurrentHero = (this._CurrentHero == null) ? null : global::uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentHero) as HeroDetailViewModel;
    }
    /// <summary>
    /// Registers each enabled binding in a fixed order after base.Bind.
    /// </summary>
    public  override void Bind()
    {
        // Must come first so the base view's own bindings are set up before these subscriptions
        // are added.
        base.Bind();
        if (this._BindEquipPacks)
        {
            // For each entry in EquipPacks, EquipPacksCreateView makes a child view placed under
            // _EquipPacksParent. EquipPacksAdded and EquipPacksRemoved are then called as views
            // enter and leave.
            global::uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, DungeonCommonExchange.EquipPacks, this.EquipPacksCreateView, this.EquipPacksAdded, this.EquipPacksRemoved, this._EquipPacksParent, this._EquipPacksViewFirst);
        }
        if (this._BindReloadDungeonCommonExchange)
        {
            // Calls ReloadDungeonCommonExchangeExecuted with each command pushed into the view
            // model's ReloadDungeonCommonExchange stream.
            global::uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, DungeonCommonExchange.ReloadDungeonCommonExchange, this.ReloadDungeonCommonExchangeExecuted);
        }
        if (this._BindCurrentAvatar)
        {
            // Routes changes of CurrentAvatarProperty to CurrentAvatarChanged.
            // _CurrentAvatarOnlyWhenChanged is forwarded as the binding's final flag.
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, DungeonCommonExchange.CurrentAvatarProperty, this.CurrentAvatarChanged, this._CurrentAvatarOnlyWhenChanged);
        }
        if (this._BindExchangeDungeonCommonPack)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, DungeonCommonExchange.ExchangeDungeonCommonPack, this.ExchangeDungeonCommonPackExecuted);
        }
        if (this._BindCurrentHeroPack)
        {
            // CurrentHeroPack, CurrentAvatarPack and CurrentEquipPack share the
            // DungeonExchangePackViewModel type. Each one is still bound to its own hook.
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<DungeonExchangePackViewModel>(this, DungeonCommonExchange.CurrentHeroPackProperty, this.CurrentHeroPackChanged, this._CurrentHeroPackOnlyWhenChanged);
        }
        if (this._BindCurrentHero)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroDetailViewModel>(this, DungeonCommonExchange.CurrentHeroProperty, this.CurrentHeroChanged, this._CurrentHeroOnlyWhenChanged);
        }
        if (this._BindCurrentEquip)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<EquipViewModel>(this, DungeonCommonExchange.CurrentEquipProperty, this.CurrentEquipChanged, this._CurrentEquipOnlyWhenChanged);
        }
        if (this._BindUpdateDungeonCommonPacks)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, DungeonCommonExchange.UpdateDungeonCommonPacks, this.UpdateDungeonCommonPacksExecuted);
        }
        if (this._BindHeroPacks)
        {
            // HeroPacks and AvatarPacks are bound exactly like EquipPacks, each with its own
            // factory, hooks, parent transform and view-first flag.
            global::uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, DungeonCommonExchange.HeroPacks, this.HeroPacksCreateView, this.HeroPacksAdded, this.HeroPacksRemoved, this._HeroPacksParent, this._HeroPacksViewFirst);
        }
        if (this._BindAvatarPacks)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, DungeonCommonExchange.AvatarPacks, this.AvatarPacksCreateView, this.AvatarPacksAdded, this.AvatarPacksRemoved, this._AvatarPacksParent, this._AvatarPacksViewFirst);
        }
        if (this._BindCurrentType)
        {
            // The only binding over a plain value type. CurrentTypeChanged receives the RewardType
            // value itself.
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<global::RewardType>(this, DungeonCommonExchange.CurrentTypeProperty, this.CurrentTypeChanged, this._CurrentTypeOnlyWhenChanged);
        }
        if (this._BindCurrentAvatarPack)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<DungeonExchangePackViewModel>(this, DungeonCommonExchange.CurrentAvatarPackProperty, this.CurrentAvatarPackChanged, this._CurrentAvatarPackOnlyWhenChanged);
        }
        if (this._BindCurrentEquipPack)
        {
            global::uFrame.MVVM.Bindings.ViewBindings.BindProperty<DungeonExchangePackViewModel>(this, DungeonCommonExchange.CurrentEquipPackProperty, this.CurrentEquipPackChanged, this._CurrentEquipPackOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Default factory for EquipPacks entries. It instantiates a view for the given model through
    /// the base class. An override can return a different view or choose per model.
    /// </summary>
    public virtual global::uFrame.MVVM.Views.ViewBase EquipPacksCreateView(global::uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    /// <summary>
    /// The Added and Removed hooks receive the child view produced by the CreateView factory. They
    /// do nothing unless overridden.
    /// </summary>
    public virtual void EquipPacksAdded(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    public virtual void EquipPacksRemoved(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    /// <summary>
    /// The Executed and Changed hooks below are empty, so with no override a bound command or
    /// property change has no visible effect in this view.
    /// </summary>
    public virtual void ReloadDungeonCommonExchangeExecuted(ReloadDungeonCommonExchangeCommand command)
    {
    }
    public virtual void CurrentAvatarChanged(HeroIconViewModel arg1)
    {
    }
    public virtual void ExchangeDungeonCommonPackExecuted(ExchangeDungeonCommonPackCommand command)
    {
    }
    public virtual void CurrentHeroPackChanged(DungeonExchangePackViewModel arg1)
    {
    }
    public virtual void CurrentHeroChanged(HeroDetailViewModel arg1)
    {
    }
    public virtual void CurrentEquipChanged(EquipViewModel arg1)
    {
    }
    public virtual void UpdateDungeonCommonPacksExecuted(UpdateDungeonCommonPacksCommand command)
    {
    }
    /// <summary>
    /// Same default as EquipPacksCreateView, applied to HeroPacks entries.
    /// </summary>
    public virtual global::uFrame.MVVM.Views.ViewBase HeroPacksCreateView(global::uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    public virtual void HeroPacksAdded(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    public virtual void HeroPacksRemoved(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    /// <summary>
    /// Same default again, for AvatarPacks entries.
    /// </summary>
    public virtual global::uFrame.MVVM.Views.ViewBase AvatarPacksCreateView(global::uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    public virtual void AvatarPacksAdded(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    public virtual void AvatarPacksRemoved(global::uFrame.MVVM.Views.ViewBase view)
    {
    }
    public virtual void CurrentTypeChanged(global::RewardType arg1)
    {
    }
    public virtual void CurrentAvatarPackChanged(DungeonExchangePackViewModel arg1)
    {
    }
    public virtual void CurrentEquipPackChanged(DungeonExchangePackViewModel arg1)
    {
    }
    /// <summary>
    /// Builds a fresh ExchangeDungeonCommonPackCommand with Sender set to the current view model
    /// and pushes it into the ExchangeDungeonCommonPack stream. Any subscribers, including
    /// ExchangeDungeonCommonPackExecuted when bound, receive it.
    /// </summary>
    public virtual void ExecuteExchangeDungeonCommonPack()
    {
        // Sender is read through the DungeonCommonExchange property, so calling this before a
        // model of the right type is assigned fails at the cast or on the null stream.
        DungeonCommonExchange.ExchangeDungeonCommonPack.OnNext(new ExchangeDungeonCommonPackCommand(){ 
            Sender = DungeonCommonExchange
        });
    }
    public virtual void ExecuteUpdateDungeonCommonPacks()
    {
        // Same pattern for UpdateDungeonCommonPacks, whose bound hook is
        // UpdateDungeonCommonPacksExecuted.
        DungeonCommonExchange.UpdateDungeonCommonPacks.OnNext(new UpdateDungeonCommonPacksCommand(){ 
            Sender = DungeonCommonExchange
        });
    }
    public virtual void ExecuteReloadDungeonCommonExchange()
    {
        // Same pattern for ReloadDungeonCommonExchange. A new command object is created on each
        // call, so no state is carried between calls.
        DungeonCommonExchange.ReloadDungeonCommonExchange.OnNext(new ReloadDungeonCommonExchangeCommand(){ 
            Sender = DungeonCommonExchange
        });
    }
}


namespace UniRx
{
}
