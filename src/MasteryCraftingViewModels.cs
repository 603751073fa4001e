/*
 * Declares uFrame MVVM view-model and view base classes for a hero deck screen, a battle-deck
 * preparation screen and a single battle deck. HeroDeckViewModelBase creates its signals and
 * reactive properties in Bind. It then reports them through FillCommands and FillProperties so the
 * framework can list them by name. The two view bases first copy inspector-serialized values into
 * their view model in InitializeViewModel. In Bind they subscribe, one inspector toggle at a time,
 * to property changes, command executions and child collections, and route each one to an empty
 * virtual hook for subclasses to fill in. Their Execute methods push a new command object, with
 * Sender set to the bound view model, into the matching signal.
 */
using System;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.Events;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class HeroDeckViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{    
    /// <summary>
    /// Backing field for the reactive BattleDeck property. It stays null until Bind assigns it,
    /// because the constructor creates nothing.
    /// </summary>
    private uFrame.MVVM.ViewModels.P< HeroBattleDeckViewModel > _BattleDeckProperty;
    
    private uFrame.MVVM.ViewModels.P< HeroBoxViewModel > _HeroBoxProperty;

    /// <summary>
    /// Signal backing fields are also filled only by Bind. Before that, the Execute methods below
    /// would dereference null.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal< LoadHeroDeckCommand > _LoadHeroDeck;

    private uFrame.MVVM.ViewModels.Signal< InitCommonModelCommand > _InitCommonModel;

    private uFrame.MVVM.ViewModels.Signal< LoadHeroDeckDoneCommand > _LoadHeroDeckDone;
    
    /// <summary>
    /// Only forwards the identifier to the base view model. Signals and properties are built later,
    /// in Bind.
    /// </summary>
    public HeroDeckViewModelBase(string id) :
            base(id)
    {
    }    
    
    /// <summary>
    /// Exposes the reactive wrapper itself, not its value, so views can subscribe to it. The
    /// BattleDeck accessor below reads and writes through this wrapper.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P< HeroBattleDeckViewModel > BattleDeckProperty
    {
        get
        {
            return _BattleDeckProperty;
        }
		set
		{
			_BattleDeckProperty = value;
		}
    }  
    
    public virtual uFrame.MVVM.ViewModels.P< HeroBoxViewModel > HeroBoxProperty
    {
        get
        {
            return _HeroBoxProperty;
        }
		set
		{
			_HeroBoxProperty = value;
		}
    }

    /// <summary>
    /// Reads and writes go through BattleDeckProperty.Value. Using this before Bind has created the
    /// wrapper throws a NullReferenceException, unless a subclass overrides BattleDeckProperty.
    /// </summary>
    public virtual  HeroBattleDeckViewModel BattleDeck
    {
        get
        {
            return this.BattleDeckProperty.Value;
        }
        set
        {
            BattleDeckProperty.Value = value;
        }
    }

    /// <summary>
    /// Same pass-through as BattleDeck, backed by HeroBoxProperty. It has the same requirement that
    /// Bind has already run.
    /// </summary>
    public virtual  HeroBoxViewModel HeroBox
    {
        get
        {
            return this.HeroBoxProperty.Value;
        }
        set
        {
            HeroBoxProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal< LoadHeroDeckCommand > LoadHeroDeck
    {
        get
        {
            return _LoadHeroDeck;
        }
		set
		{
			_LoadHeroDeck = value ;
		}
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal< InitCommonModelCommand > InitCommonModel
    {
        get
        {
            return _InitCommonModel;
        }
		set
		{
			_InitCommonModel = value ;
		}
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal< LoadHeroDeckDoneCommand > LoadHeroDeckDone
    {
        get
        {
            return _LoadHeroDeckDone;
        }
		set
		{
			_LoadHeroDeckDone = value ;
		}
    }
    
    /// <summary>
    /// Calls base.Bind first, then creates the three signals and two properties owned by this view
    /// model. The strings "BattleDeck" and "HeroBox" are the property names given to each P
    /// wrapper.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Signals are assigned through the virtual property setters, so a subclass override of
        // those setters sees these assignments. The P wrappers below are written straight to their
        // fields.
        LoadHeroDeck = new Signal< LoadHeroDeckCommand >(this); 
        InitCommonModel = new Signal< InitCommonModelCommand >(this); 
        LoadHeroDeckDone = new Signal< LoadHeroDeckDoneCommand >(this); 
        _BattleDeckProperty = new P< HeroBattleDeckViewModel >(this, "BattleDeck"); 
        _HeroBoxProperty = new P< HeroBoxViewModel >(this, "HeroBox"); 
    }
    /// <summary>
    /// Sends a fresh LoadHeroDeckCommand with no fields set. Unlike the view Execute methods
    /// further down, no Sender is filled in here.
    /// </summary>
    public virtual   void ExecuteLoadHeroDeck()
    {
       LoadHeroDeck.OnNext(new LoadHeroDeckCommand()
            {
            });
    }
    public virtual   void ExecuteLoadHeroDeckDone()
    {
       LoadHeroDeckDone.OnNext(new LoadHeroDeckDoneCommand()
            {
            });
    }
    /// <summary>
    /// Forwards the caller's command instance unchanged, so whatever the caller built, including
    /// null, reaches the signal's subscribers.
    /// </summary>
    public virtual   void Execute(InitCommonModelCommand  argument)
    {
       InitCommonModel.OnNext(argument);
    }
    
    
    
    /// <summary>
    /// Registers each signal under a name for the framework. It captures the signal instances
    /// current at call time, so it depends on Bind having assigned them.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // typeof(void) marks LoadHeroDeck and LoadHeroDeckDone as taking no argument.
        // InitCommonModel is listed with its own command type because its Execute overload takes a
        // command.
        list.Add(new ViewModelCommandInfo("LoadHeroDeck", LoadHeroDeck) {ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("InitCommonModel", InitCommonModel) {ParameterType = typeof(InitCommonModelCommand)});
        list.Add(new ViewModelCommandInfo("LoadHeroDeckDone", LoadHeroDeckDone) {ParameterType = typeof(void)});
    }

    /// <summary>
    /// Reports the two reactive properties to the framework, passing the backing fields that Bind
    /// created.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_BattleDeckProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroBoxProperty, true, false, false, false));
    }
   

}
    /// <summary>
    /// Adds SelectedHeroId and loadingComponents as plain public fields, not P wrappers. Writing to
    /// them raises no change notification, and FillProperties does not list them.
    /// </summary>
    public class HeroDeckViewModel : HeroDeckViewModelBase
    {
        public string SelectedHeroId;

        public int loadingComponents;

        public HeroDeckViewModel(string id): base(id)
        {
        }
    }
/// <summary>
/// View base for HeroBattleDeckPrepareViewModel. It seeds BattleDeck and Stamina from the
/// inspector, binds two properties and two command-executed events, and wraps five commands in
/// Execute methods.
/// </summary>
public class HeroBattleDeckPrepareViewBase : uFrame.MVVM.Views.ViewBase
{    
    
    /// <summary>
    /// Holds another view rather than a view model. InitializeViewModel fetches that view's model
    /// and stores it as BattleDeck.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public uFrame.MVVM.Views.ViewBase _BattleDeck = default(uFrame.MVVM.Views.ViewBase);
    
    /// <summary>
    /// Initial stamina, copied into the view model's Stamina during InitializeViewModel.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _Stamina;
    
    /// <summary>
    /// Passed as the last argument of BindProperty for BattleDeck. FormerlySerializedAs lets Unity
    /// load values that were saved under the lowercase field name.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BattleDeckonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("BattleDeck")]
    protected bool _BattleDeckOnlyWhenChanged;
    
    /// <summary>
    /// Same role as _BattleDeckOnlyWhenChanged, but for the Stamina binding.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StaminaonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Stamina")]
    protected bool _StaminaOnlyWhenChanged;
    
    /// <summary>
    /// When false, Bind skips the BattleDeck subscription, so BattleDeckChanged is never called by
    /// this view.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("BattleDeck")]
    [UnityEngine.HideInInspector]
    public bool _BindBattleDeck = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Stamina")]
    [UnityEngine.HideInInspector]
    public bool _BindStamina = true;
    
    /// <summary>
    /// Gates the RefeshLeaderSkillDescription command-executed binding. When false,
    /// RefeshLeaderSkillDescriptionExecuted is never invoked.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("RefeshLeaderSkillDescription")]
    [UnityEngine.HideInInspector]
    public bool _BindRefeshLeaderSkillDescription = true;
    
    /// <summary>
    /// Gates the LoadBattlePrepareDone command-executed binding in the same way.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("LoadBattlePrepareDone")]
    [UnityEngine.HideInInspector]
    public bool _BindLoadBattlePrepareDone = true;

    public HeroBattleDeckPrepareViewBase()
    {
    }

    /// <summary>
    /// Returns the base identifier unchanged; subclasses can override it.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Tells the framework which view-model type this view works with. The casts in
    /// HeroBattleDeckPrepare and InitializeViewModel assume this type.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(HeroBattleDeckPrepareViewModel);
        }
    }

    /// <summary>
    /// Typed view of ViewModelObject. It is null when no model is attached and throws
    /// InvalidCastException if a model of another type is attached.
    /// </summary>
    public HeroBattleDeckPrepareViewModel HeroBattleDeckPrepare
    {
        get
        {
            return (HeroBattleDeckPrepareViewModel)ViewModelObject;
        }
    }
    
    /// <summary>
    /// Copies serialized inspector values into the new model. BattleDeck ends up null when
    /// _BattleDeck is unset, and also when the fetched model is not a HeroBattleDeckViewModel,
    /// because `as` yields null instead of throwing.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        HeroBattleDeckPrepareViewModel modelTyped = (HeroBattleDeckPrepareViewModel)model;
        modelTyped.BattleDeck = _BattleDeck == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(_BattleDeck) as HeroBattleDeckViewModel;
        modelTyped.Stamina = _Stamina;
    }
    
    /// <summary>
    /// Runs after base.Bind so that HeroBattleDeckPrepare is available. Each subscription is
    /// created only if its toggle field is true.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ( _BindBattleDeck )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroBattleDeckViewModel >(this, HeroBattleDeckPrepare.BattleDeckProperty, this.BattleDeckChanged, this._BattleDeckOnlyWhenChanged);
        }
        if ( _BindStamina )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int >(this, HeroBattleDeckPrepare.StaminaProperty, this.StaminaChanged, this._StaminaOnlyWhenChanged);
        }
        if ( _BindRefeshLeaderSkillDescription )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<RefeshLeaderSkillDescriptionCommand>(this, HeroBattleDeckPrepare.RefeshLeaderSkillDescription, this.RefeshLeaderSkillDescriptionExecuted);
        }
        if ( _BindLoadBattlePrepareDone )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<LoadBattlePrepareDoneCommand>(this, HeroBattleDeckPrepare.LoadBattlePrepareDone, this.LoadBattlePrepareDoneExecuted);
        }
    }
    /// <summary>
    /// Empty hook called by the BattleDeck property binding. Override it to react to the bound deck
    /// model changing.
    /// </summary>
    public virtual void BattleDeckChanged(HeroBattleDeckViewModel arg1)
    {
    }
    
    /// <summary>
    /// Empty hook for Stamina changes. Whether it also fires for unchanged values depends on
    /// _StaminaOnlyWhenChanged.
    /// </summary>
    public virtual void StaminaChanged(int arg1)
    {
    }
    
    /// <summary>
    /// Empty hook called after RefeshLeaderSkillDescription executes, provided
    /// _BindRefeshLeaderSkillDescription was true during Bind.
    /// </summary>
    public virtual void RefeshLeaderSkillDescriptionExecuted(RefeshLeaderSkillDescriptionCommand command)
    {
    }
    
    public virtual void LoadBattlePrepareDoneExecuted(LoadBattlePrepareDoneCommand command)
    {
    }
    
    /// <summary>
    /// Each Execute method builds a new command, stamps the current view model as Sender so
    /// handlers know its origin, and pushes it into the model's signal. Calling one with no model
    /// bound throws.
    /// </summary>
    public virtual  void ExecuteLoadBattlePrepare()
    {
       HeroBattleDeckPrepare.LoadBattlePrepare.OnNext(new LoadBattlePrepareCommand()
            {
                Sender = HeroBattleDeckPrepare
            });
    }

    public virtual  void ExecuteRefeshLeaderSkillDescription()
    {
       HeroBattleDeckPrepare.RefeshLeaderSkillDescription.OnNext(new RefeshLeaderSkillDescriptionCommand()
            {
                Sender = HeroBattleDeckPrepare
            });
    }

    public virtual  void ExecuteHelpBattlePrepare()
    {
       HeroBattleDeckPrepare.HelpBattlePrepare.OnNext(new HelpBattlePrepareCommand()
            {
                Sender = HeroBattleDeckPrepare
            });
    }

    public virtual  void ExecuteStartBattle()
    {
       HeroBattleDeckPrepare.StartBattle.OnNext(new StartBattleCommand()
            {
                Sender = HeroBattleDeckPrepare
            });
    }

    /// <summary>
    /// Also triggers LoadBattlePrepareDoneExecuted on this view when that binding is enabled,
    /// because both use the same signal.
    /// </summary>
    public virtual  void ExecuteLoadBattlePrepareDone()
    {
       HeroBattleDeckPrepare.LoadBattlePrepareDone.OnNext(new LoadBattlePrepareDoneCommand()
            {
                Sender = HeroBattleDeckPrepare
            });
    }

}

/// <summary>
/// View base for HeroBattleDeckViewModel. It seeds six properties from the inspector, binds six
/// properties, two child collections and one command-executed event, and wraps the deck commands in
/// Execute methods.
/// </summary>
public class HeroBattleDeckViewBase : uFrame.MVVM.Views.ViewBase
{    

    /// <summary>
    /// Starting deck index, copied into CurrentDeck on initialization. It is 0 unless set in the
    /// inspector.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _CurrentDeck = 0;

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _NameDeck = default(string);

    /// <summary>
    /// Enum fields default to the enum's zero value when left untouched in the inspector.
    /// </summary>
    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public HeroBattleDeckState _State = default(HeroBattleDeckState);

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public DeckControlType _ControlType = default(DeckControlType);

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public FormationType _FormationType = default(FormationType);

    [UnityEngine.HideInInspector]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _TotalDeck = default(int);

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NameDeckonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("NameDeck")]
    protected bool _NameDeckOnlyWhenChanged;

    /// <summary>
    /// Parent transform passed to BindToViewCollection for the Slots collection.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Slotsparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Slots")]
    protected UnityEngine.Transform _SlotsParent = default(UnityEngine.Transform);

    /// <summary>
    /// Passed to the Slots collection binding as its final flag.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SlotsviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Slots")]
    protected bool _SlotsViewFirst = default(bool);

    /// <summary>
    /// Parent transform for the views created for the Pages collection.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Pagesparent")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Pages")]
    protected UnityEngine.Transform _PagesParent = default(UnityEngine.Transform);

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_PagesviewFirst")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Pages")]
    protected bool _PagesViewFirst = default(bool);

    /// <summary>
    /// Only-when-changed flag for the ControlType binding. The fields below follow the same pattern
    /// for State, CurrentDeck, FormationType and TotalDeck.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ControlTypeonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ControlType")]
    protected bool _ControlTypeOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StateonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("State")]
    protected bool _StateOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentDeckonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("CurrentDeck")]
    protected bool _CurrentDeckOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FormationTypeonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("FormationType")]
    protected bool _FormationTypeOnlyWhenChanged;

    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TotalDeckonlyWhenChanged")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("TotalDeck")]
    protected bool _TotalDeckOnlyWhenChanged;

    /// <summary>
    /// Bind toggles, one per binding. Any toggle left false means its hook is never called for this
    /// view.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("LoadBattleDeckDone")]
    [UnityEngine.HideInInspector]
    public bool _BindLoadBattleDeckDone = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("NameDeck")]
    [UnityEngine.HideInInspector]
    public bool _BindNameDeck = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Slots")]
    [UnityEngine.HideInInspector]
    public bool _BindSlots = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Pages")]
    [UnityEngine.HideInInspector]
    public bool _BindPages = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("ControlType")]
    [UnityEngine.HideInInspector]
    public bool _BindControlType = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("State")]
    [UnityEngine.HideInInspector]
    public bool _BindState = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("CurrentDeck")]
    [UnityEngine.HideInInspector]
    public bool _BindCurrentDeck = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("FormationType")]
    [UnityEngine.HideInInspector]
    public bool _BindFormationType = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("TotalDeck")]
    [UnityEngine.HideInInspector]
    public bool _BindTotalDeck = true;

    public HeroBattleDeckViewBase()
    {
    }

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override System.Type ViewModelType
    {
        get
        {
            return typeof(HeroBattleDeckViewModel);
        }
    }

    /// <summary>
    /// Typed accessor over ViewModelObject. It returns null when unbound and throws on a mismatched
    /// model type.
    /// </summary>
    public HeroBattleDeckViewModel HeroBattleDeck
    {
        get
        {
            return (HeroBattleDeckViewModel)ViewModelObject;
        }
    }
    
    /// <summary>
    /// Copies all six serialized values straight onto the model with no validation. For example,
    /// _CurrentDeck and _TotalDeck are copied as given even if the current deck is out of range.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        HeroBattleDeckViewModel modelTyped = (HeroBattleDeckViewModel)model;
        modelTyped.CurrentDeck = _CurrentDeck;
        modelTyped.NameDeck = _NameDeck;
        modelTyped.State = _State;
        modelTyped.ControlType = _ControlType;
        modelTyped.FormationType = _FormationType;
        modelTyped.TotalDeck = _TotalDeck;
    }
    
    /// <summary>
    /// Subscribes after base.Bind. Collection bindings create a child view for each item in the
    /// view model's collection, using the matching CreateView method.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ( _BindLoadBattleDeckDone )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<LoadBattleDeckDoneCommand>(this, HeroBattleDeck.LoadBattleDeckDone, this.LoadBattleDeckDoneExecuted);
        }
        if ( _BindNameDeck )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string >(this, HeroBattleDeck.NameDeckProperty, this.NameDeckChanged, this._NameDeckOnlyWhenChanged);
        }
        if ( _BindSlots )
        {
            // For each HeroDeckSlotViewModel in Slots, SlotsCreateView builds a view that is
            // placed under _SlotsParent. SlotsAdded and SlotsRemoved are then told about views as
            // items come and go.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HeroDeckSlotViewModel>(this, HeroBattleDeck.Slots, this.SlotsCreateView, this.SlotsAdded, this.SlotsRemoved, _SlotsParent, _SlotsViewFirst);
        }
        if ( _BindPages )
        {
            // Same collection wiring as Slots, for the DotViewModel items in Pages.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<DotViewModel>(this, HeroBattleDeck.Pages, this.PagesCreateView, this.PagesAdded, this.PagesRemoved, _PagesParent, _PagesViewFirst);
        }
        if ( _BindControlType )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<DeckControlType >(this, HeroBattleDeck.ControlTypeProperty, this.ControlTypeChanged, this._ControlTypeOnlyWhenChanged);
        }
        if ( _BindState )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroBattleDeckState >(this, HeroBattleDeck.StateProperty, this.StateChanged, this._StateOnlyWhenChanged);
        }
        if ( _BindCurrentDeck )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int >(this, HeroBattleDeck.CurrentDeckProperty, this.CurrentDeckChanged, this._CurrentDeckOnlyWhenChanged);
        }
        if ( _BindFormationType )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<FormationType >(this, HeroBattleDeck.FormationTypeProperty, this.FormationTypeChanged, this._FormationTypeOnlyWhenChanged);
        }
        if ( _BindTotalDeck )
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<int >(this, HeroBattleDeck.TotalDeckProperty, this.TotalDeckChanged, this._TotalDeckOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty hook run after LoadBattleDeckDone executes. ExecuteLoadBattleDeckDone below triggers
    /// it as well.
    /// </summary>
    public virtual void LoadBattleDeckDoneExecuted(LoadBattleDeckDoneCommand command)
    {
    }
    
    public virtual void NameDeckChanged(string arg1)
    {
    }
    
    /// <summary>
    /// Default creation delegates to InstantiateView for the slot's view model. Override it to
    /// choose a different view or setup per slot.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase SlotsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty hooks that receive each slot view after it is added or before it is removed.
    /// </summary>
    public virtual void SlotsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void SlotsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Pages use the same default InstantiateView creation as Slots.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase PagesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }
    
    public virtual void PagesAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void PagesRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Empty change hooks for the scalar properties. Subclasses update the display here.
    /// </summary>
    public virtual void ControlTypeChanged(DeckControlType arg1)
    {
    }
    
    public virtual void StateChanged(HeroBattleDeckState arg1)
    {
    }
    
    public virtual void CurrentDeckChanged(int arg1)
    {
    }
    
    public virtual void FormationTypeChanged(FormationType arg1)
    {
    }
    
    public virtual void TotalDeckChanged(int arg1)
    {
    }
    
    /// <summary>
    /// Parameterless Execute methods send a new command with Sender set to the bound deck model and
    /// no other fields. Subscribers on the signal decide what each command does.
    /// </summary>
    public virtual  void ExecuteLoadBattleDeck()
    {
       HeroBattleDeck.LoadBattleDeck.OnNext(new LoadBattleDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteDisbandDeck()
    {
       HeroBattleDeck.DisbandDeck.OnNext(new DisbandDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteAutoFormation()
    {
       HeroBattleDeck.AutoFormation.OnNext(new AutoFormationCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteOpenFormation()
    {
       HeroBattleDeck.OpenFormation.OnNext(new OpenFormationCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteOpenHeroDeck()
    {
       HeroBattleDeck.OpenHeroDeck.OnNext(new OpenHeroDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    /// <summary>
    /// Leaves Argument at its default. The overload below taking a string fills it in.
    /// </summary>
    public virtual  void ExecuteSelectBattleDeckSlot()
    {
       HeroBattleDeck.SelectBattleDeckSlot.OnNext(new SelectBattleDeckSlotCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    /// <summary>
    /// Parameterless form, so Argument keeps its default. Use the HeroDeckSlotViewModel overload to
    /// pass the clicked slot.
    /// </summary>
    public virtual  void ExecuteClickBattleDeckSlot()
    {
       HeroBattleDeck.ClickBattleDeckSlot.OnNext(new ClickBattleDeckSlotCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteLoadCurrentDeck()
    {
       HeroBattleDeck.LoadCurrentDeck.OnNext(new LoadCurrentDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecutePagingBattleDeck()
    {
       HeroBattleDeck.PagingBattleDeck.OnNext(new PagingBattleDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecutePreviousBattleDeck()
    {
       HeroBattleDeck.PreviousBattleDeck.OnNext(new PreviousBattleDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteNextBattleDeck()
    {
       HeroBattleDeck.NextBattleDeck.OnNext(new NextBattleDeckCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    public virtual  void ExecuteLoadBattleDeckDone()
    {
       HeroBattleDeck.LoadBattleDeckDone.OnNext(new LoadBattleDeckDoneCommand()
            {
                Sender = HeroBattleDeck
            });
    }

    /// <summary>
    /// Same signal as the parameterless ExecuteSelectBattleDeckSlot, but Argument carries the
    /// caller's string. Handlers may therefore see either an empty or a filled Argument.
    /// </summary>
    public virtual  void ExecuteSelectBattleDeckSlot(string  arg)
    {
       HeroBattleDeck.SelectBattleDeckSlot.OnNext(new SelectBattleDeckSlotCommand()
            {
                Sender = HeroBattleDeck,
                Argument = arg
            });
    }

    /// <summary>
    /// Sends the clicked slot's view model as Argument on the same ClickBattleDeckSlot signal that
    /// the parameterless overload uses.
    /// </summary>
    public virtual  void ExecuteClickBattleDeckSlot(HeroDeckSlotViewModel  arg)
    {
       HeroBattleDeck.ClickBattleDeckSlot.OnNext(new ClickBattleDeckSlotCommand()
            {
                Sender = HeroBattleDeck,
                Argument = arg
            });
    }
}
