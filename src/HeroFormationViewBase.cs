/*
 * Drives a view for a HeroFormationViewModel that holds a collection of FormationViewModel items
 * and a HeroBattleDeckViewModel reference. InitializeViewModel resolves that reference from
 * another view, and Bind mirrors Formations as child views and reports BattleDeck changes. Two
 * Execute methods push load and select commands.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class HeroFormationViewBase : ViewBase  {
    
    /// <summary>
    /// Holds a view rather than a value; only that view's model is stored on the HeroFormation view
    /// model.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public ViewBase _BattleDeck;
    
    [HideInInspector]
    [FormerlySerializedAs("_Formationsparent")]
    [UFGroup("Formations")]
    [SerializeField]
    protected Transform _FormationsParent;
    
    [UFGroup("Formations")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_FormationsviewFirst")]
    protected bool _FormationsViewFirst;
    
    [SerializeField]
    [FormerlySerializedAs("_BattleDeckonlyWhenChanged")]
    [UFGroup("BattleDeck")]
    [HideInInspector]
    protected bool _BattleDeckOnlyWhenChanged;
    
    [HideInInspector]
    [UFToggleGroup("Formations")]
    public bool _BindFormations = true;
    
    [UFToggleGroup("BattleDeck")]
    [HideInInspector]
    public bool _BindBattleDeck = true;
    #region Properties
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(HeroFormationViewModel);
        }
    }
    
    public HeroFormationViewModel HeroFormation {
        get {
            return ((HeroFormationViewModel)(ViewModelObject));
        }
    }
    #endregion
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var asHeroFormation = ((HeroFormationViewModel)(model));
        // An empty _BattleDeck leaves BattleDeck null. Otherwise FetchViewModel supplies the
        // view's model, and the as cast also gives null when that model is not a
        // HeroBattleDeckViewModel.
        asHeroFormation.BattleDeck = (this._BattleDeck == null ? null : ViewService.FetchViewModel(this._BattleDeck) as HeroBattleDeckViewModel);
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindFormations) {
            // Each FormationViewModel in Formations gets a view from FormationsCreateView placed
            // under _FormationsParent, with FormationsAdded and FormationsRemoved passed as the
            // add and remove hooks.
            ViewBindings.BindToViewCollection<FormationViewModel>(this, HeroFormation.Formations, FormationsCreateView, FormationsAdded, FormationsRemoved, _FormationsParent, _FormationsViewFirst);
        }
        if (_BindBattleDeck) {
            ViewBindings.BindProperty<HeroBattleDeckViewModel>(this, HeroFormation.BattleDeckProperty, BattleDeckChanged, _BattleDeckOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// The default factory instantiates a view for each formation's model. Overriding it changes
    /// how every item in Formations is built.
    /// </summary>
    public virtual ViewBase FormationsCreateView(ViewModel viewModel) {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void FormationsAdded(ViewBase view) {
    }
    
    public virtual void FormationsRemoved(ViewBase view) {
    }
    
    public virtual void BattleDeckChanged(HeroBattleDeckViewModel arg1) {
    }
    
    /// <summary>
    /// Both Execute methods send a new command with Sender set to the current HeroFormation model,
    /// and they throw if no model is held.
    /// </summary>
    public virtual void ExecuteLoadHeroFormation() {
        HeroFormation.LoadHeroFormation.OnNext(new LoadHeroFormationCommand() {
            Sender = this.HeroFormation,
        });
    }
    
    public virtual void ExecuteSelectHeroFormation() {
        HeroFormation.SelectHeroFormation.OnNext(new SelectHeroFormationCommand() {
            Sender = this.HeroFormation,
        });
    }
}
