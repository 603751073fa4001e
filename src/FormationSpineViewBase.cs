/*
 * Connects a Unity view to a FormationSpineViewModel in three stages: serialized inspector fields
 * seed the view model's properties in InitializeViewModel, Bind subscribes the view to chosen
 * view-model members, and the Execute methods push commands back into the view model. Each
 * subscription is gated by its own _Bind flag, so a binding whose flag is false is never set up
 * and its handler is never called. Four hero collections are mirrored as child views, each built
 * by its own CreateView method under its own parent Transform. Property changes and executed
 * commands arrive at empty virtual hooks that a subclass can override.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using System.ComponentModel;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class FormationSpineViewBase : ViewBase  {
    
    /// <summary>
    /// Fields in the View Model Properties group are serialized but hidden in the inspector.
    /// InitializeViewModel copies each one onto the view-model property of the same name, so
    /// together they form the model's starting state.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public float _ValueFront;
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public FormationType _Type;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _NumBack;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public int _CurrentFormation;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public string _Name;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public float _ValueBack;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public int _Price;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public int _Level;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _Selected;
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public int _NumFront;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _MaxLevel;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Id;
    
    /// <summary>
    /// _HerosDefensiveParent is the parent Transform and _HerosDefensiveViewFirst the final flag
    /// passed to the HerosDefensive collection binding. The Offensive, Balanced and Basic pairs
    /// below are used the same way. FormerlySerializedAs lets Unity load data stored under the name
    /// given in the attribute into the renamed field.
    /// </summary>
    [UFGroup("HerosDefensive")]
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_HerosDefensiveparent")]
    protected Transform _HerosDefensiveParent;
    
    [SerializeField]
    [UFGroup("HerosDefensive")]
    [HideInInspector]
    [FormerlySerializedAs("_HerosDefensiveviewFirst")]
    protected bool _HerosDefensiveViewFirst;
    
    /// <summary>
    /// Each OnlyWhenChanged flag, here and for Description, CurrentFormation and Price, is the
    /// final argument to BindProperty for the property of the same group. It has no other use in
    /// this class.
    /// </summary>
    [HideInInspector]
    [UFGroup("Selected")]
    [SerializeField]
    [FormerlySerializedAs("_SelectedonlyWhenChanged")]
    protected bool _SelectedOnlyWhenChanged;
    
    [UFGroup("Description")]
    [FormerlySerializedAs("_DescriptiononlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _DescriptionOnlyWhenChanged;
    
    [UFGroup("HerosOffensive")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HerosOffensiveparent")]
    protected Transform _HerosOffensiveParent;
    
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_HerosOffensiveviewFirst")]
    [UFGroup("HerosOffensive")]
    protected bool _HerosOffensiveViewFirst;
    
    [FormerlySerializedAs("_HerosBalancedparent")]
    [HideInInspector]
    [SerializeField]
    [UFGroup("HerosBalanced")]
    protected Transform _HerosBalancedParent;
    
    [UFGroup("HerosBalanced")]
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_HerosBalancedviewFirst")]
    protected bool _HerosBalancedViewFirst;
    
    [UFGroup("HerosBasic")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HerosBasicparent")]
    protected Transform _HerosBasicParent;
    
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_HerosBasicviewFirst")]
    [UFGroup("HerosBasic")]
    protected bool _HerosBasicViewFirst;

    [HideInInspector]
    [UFGroup("CurrentFormation")]
    [SerializeField]
    [FormerlySerializedAs("_CurrentFormationonlyWhenChanged")]
    protected bool _CurrentFormationOnlyWhenChanged;
    
    [HideInInspector]
    [UFGroup("Price")]
    [SerializeField]
    [FormerlySerializedAs("_PriceonlyWhenChanged")]
    protected bool _PriceOnlyWhenChanged;
    
    /// <summary>
    /// Every _Bind flag defaults to true and is read once, inside Bind. Clearing one in the
    /// inspector skips only that subscription and leaves the others in place.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("UpgradeFormation")]
    public bool _BindUpgradeFormation = true;
    
    [HideInInspector]
    [UFToggleGroup("HerosDefensive")]
    public bool _BindHerosDefensive = true;
    
    [UFToggleGroup("Selected")]
    [HideInInspector]
    public bool _BindSelected = true;
    
    [HideInInspector]
    [UFToggleGroup("Description")]
    public bool _BindDescription = true;
    
    [UFToggleGroup("NextFormation")]
    [HideInInspector]
    public bool _BindNextFormation = true;
    
    [HideInInspector]
    [UFToggleGroup("HerosOffensive")]
    public bool _BindHerosOffensive = true;
    
    [HideInInspector]
    [UFToggleGroup("HerosBalanced")]
    public bool _BindHerosBalanced = true;
    
    [UFToggleGroup("HerosBasic")]
    [HideInInspector]
    public bool _BindHerosBasic = true;
    
    [HideInInspector]
    [UFToggleGroup("PreFormation")]
    public bool _BindPreFormation = true;
    
    [UFToggleGroup("LoadHerosComplete")]
    [HideInInspector]
    public bool _BindLoadHerosComplete = true;
    
    [HideInInspector]
    [UFToggleGroup("CurrentFormation")]
    public bool _BindCurrentFormation = true;
    
    [HideInInspector]
    [UFToggleGroup("Price")]
    public bool _BindPrice = true;
    #region Properties
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The model is cast to FormationSpineViewModel both in FormationSpine and in
    /// InitializeViewModel, so this type must match. Any other model type makes those casts throw
    /// InvalidCastException.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(FormationSpineViewModel);
        }
    }
    
    /// <summary>
    /// ViewModelObject is re-cast on every read rather than cached, so this always reflects the
    /// model currently held. With no model it yields null, and every member that dereferences it
    /// then throws NullReferenceException.
    /// </summary>
    public FormationSpineViewModel FormationSpine {
        get {
            return ((FormationSpineViewModel)(ViewModelObject));
        }
    }
    #endregion
    
    /// <summary>
    /// Runs the base initialization first, then copies all twelve serialized fields onto the model.
    /// Description has no field here, so nothing in this method sets it.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var asFormationSpine = ((FormationSpineViewModel)(model));
        asFormationSpine.ValueFront = this._ValueFront;
        asFormationSpine.Type = this._Type;
        asFormationSpine.NumBack = this._NumBack;
        asFormationSpine.CurrentFormation = this._CurrentFormation;
        asFormationSpine.Name = this._Name;
        asFormationSpine.ValueBack = this._ValueBack;
        asFormationSpine.Price = this._Price;
        asFormationSpine.Level = this._Level;
        asFormationSpine.Selected = this._Selected;
        asFormationSpine.NumFront = this._NumFront;
        asFormationSpine.MaxLevel = this._MaxLevel;
        asFormationSpine.Id = this._Id;
    }
    
    /// <summary>
    /// After the base bindings, this sets up to twelve subscriptions: four command-executed hooks,
    /// four hero collections and four property hooks. Each call registers against the
    /// FormationSpine model read at that moment.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindUpgradeFormation) {
            // Hands UpgradeFormationExecuted to BindCommandExecuted for the UpgradeFormation
            // command. NextFormation, PreFormation and LoadHerosComplete below follow the same
            // shape.
            ViewBindings.BindCommandExecuted<UpgradeFormationCommand>(this, FormationSpine.UpgradeFormation, UpgradeFormationExecuted);
        }
        if (_BindHerosDefensive) {
            // All four hero collections hold HeroAnimationViewModel items. Each collection passes
            // its own CreateView, Added and Removed delegates, so overriding one of them leaves
            // the other collections unchanged.
            ViewBindings.BindToViewCollection<HeroAnimationViewModel>(this, FormationSpine.HerosDefensive, HerosDefensiveCreateView, HerosDefensiveAdded, HerosDefensiveRemoved, _HerosDefensiveParent, _HerosDefensiveViewFirst);
        }
        if (_BindSelected) {
            // The bool type argument must match the type of SelectedProperty. Description uses
            // string, and CurrentFormation and Price use int, for the same reason.
            ViewBindings.BindProperty<bool>(this, FormationSpine.SelectedProperty, SelectedChanged, _SelectedOnlyWhenChanged);
        }
        if (_BindDescription) {
            ViewBindings.BindProperty<string>(this, FormationSpine.DescriptionProperty, DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        if (_BindNextFormation) {
            ViewBindings.BindCommandExecuted<NextFormationCommand>(this, FormationSpine.NextFormation, NextFormationExecuted);
        }
        if (_BindHerosOffensive) {
            ViewBindings.BindToViewCollection<HeroAnimationViewModel>(this, FormationSpine.HerosOffensive, HerosOffensiveCreateView, HerosOffensiveAdded, HerosOffensiveRemoved, _HerosOffensiveParent, _HerosOffensiveViewFirst);
        }
        if (_BindHerosBalanced) {
            ViewBindings.BindToViewCollection<HeroAnimationViewModel>(this, FormationSpine.HerosBalanced, HerosBalancedCreateView, HerosBalancedAdded, HerosBalancedRemoved, _HerosBalancedParent, _HerosBalancedViewFirst);
        }
        if (_BindHerosBasic) {
            ViewBindings.BindToViewCollection<HeroAnimationViewModel>(this, FormationSpine.HerosBasic, HerosBasicCreateView, HerosBasicAdded, HerosBasicRemoved, _HerosBasicParent, _HerosBasicViewFirst);
        }
        if (_BindPreFormation) {
            ViewBindings.BindCommandExecuted<PreFormationCommand>(this, FormationSpine.PreFormation, PreFormationExecuted);
        }
        if (_BindLoadHerosComplete) {
            ViewBindings.BindCommandExecuted<LoadHerosCompleteCommand>(this, FormationSpine.LoadHerosComplete, LoadHerosCompleteExecuted);
        }
        if (_BindCurrentFormation) {
            ViewBindings.BindProperty<int>(this, FormationSpine.CurrentFormationProperty, CurrentFormationChanged, _CurrentFormationOnlyWhenChanged);
        }
        if (_BindPrice) {
            ViewBindings.BindProperty<int>(this, FormationSpine.PriceProperty, PriceChanged, _PriceOnlyWhenChanged);
        }
    }
    
    public virtual void UpgradeFormationExecuted(UpgradeFormationCommand command) {
    }
    
    /// <summary>
    /// Default factory for HerosDefensive items, building a view for each item's view model with
    /// InstantiateView. The other three collections use an identical default.
    /// </summary>
    public virtual ViewBase HerosDefensiveCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// The Added and Removed hooks for every collection are empty here, so the base class does
    /// nothing beyond creating the views.
    /// </summary>
    public virtual void HerosDefensiveAdded(ViewBase view) {
    }
    
    public virtual void HerosDefensiveRemoved(ViewBase view) {
    }
    
    /// <summary>
    /// Receives each Selected value the binding delivers. The base does nothing, so any visible
    /// response has to live in an override.
    /// </summary>
    public virtual void SelectedChanged(bool arg1) {
    }
    
    public virtual void DescriptionChanged(string arg1) {
    }
    
    public virtual void NextFormationExecuted(NextFormationCommand command) {
    }
    
    public virtual ViewBase HerosOffensiveCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HerosOffensiveAdded(ViewBase view) {
    }
    
    public virtual void HerosOffensiveRemoved(ViewBase view) {
    }
    
    public virtual ViewBase HerosBalancedCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HerosBalancedAdded(ViewBase view) {
    }
    
    public virtual void HerosBalancedRemoved(ViewBase view) {
    }
    
    public virtual ViewBase HerosBasicCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HerosBasicAdded(ViewBase view) {
    }
    
    public virtual void HerosBasicRemoved(ViewBase view) {
    }
    
    public virtual void PreFormationExecuted(PreFormationCommand command) {
    }
    
    public virtual void LoadHerosCompleteExecuted(LoadHerosCompleteCommand command) {
    }
    
    /// <summary>
    /// Receives the int delivered by the CurrentFormation binding. The view itself never changes
    /// CurrentFormation after InitializeViewModel.
    /// </summary>
    public virtual void CurrentFormationChanged(int arg1) {
    }
    
    public virtual void PriceChanged(int arg1) {
    }
    
    /// <summary>
    /// Each Execute method builds a new command with Sender set to the current view model and
    /// passes it to that command's stream with OnNext. If no model is held, reading FormationSpine
    /// returns null and the call throws before OnNext is reached.
    /// </summary>
    public virtual void ExecuteSelectFormation() {
        FormationSpine.SelectFormation.OnNext(new SelectFormationCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    /// <summary>
    /// ExecuteLoadHerosComplete, ExecutePreFormation, ExecuteNextFormation and
    /// ExecuteUpgradeFormation feed the same streams that Bind hands to BindCommandExecuted. The
    /// SelectFormation, LoadCurrentDeck and LoadFormation streams have no executed hook in this
    /// class.
    /// </summary>
    public virtual void ExecuteLoadHerosComplete() {
        FormationSpine.LoadHerosComplete.OnNext(new LoadHerosCompleteCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    public virtual void ExecutePreFormation() {
        FormationSpine.PreFormation.OnNext(new PreFormationCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    public virtual void ExecuteNextFormation() {
        FormationSpine.NextFormation.OnNext(new NextFormationCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    public virtual void ExecuteUpgradeFormation() {
        FormationSpine.UpgradeFormation.OnNext(new UpgradeFormationCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    /// <summary>
    /// Sends LoadCurrentDeck, a command that only this spine view issues. FormationViewBase has no
    /// LoadCurrentDeck method.
    /// </summary>
    public virtual void ExecuteLoadCurrentDeck() {
        FormationSpine.LoadCurrentDeck.OnNext(new LoadCurrentDeckCommand() {
            Sender = this.FormationSpine,
        });
    }
    
    public virtual void ExecuteLoadFormation() {
        FormationSpine.LoadFormation.OnNext(new LoadFormationCommand() {
            Sender = this.FormationSpine,
        });
    }
}
