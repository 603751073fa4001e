/*
 * Base view for the hero deck screen, bound to a HeroDeckViewModel that holds a battle deck and a
 * hero box. InitializeViewModel resolves the two serialized child views to their view models. Bind
 * connects the two properties and the LoadHeroDeckDone command to overridable handlers, each
 * behind its own toggle. The Execute methods push LoadHeroDeck, InitCommonModel and
 * LoadHeroDeckDone commands with the deck as sender.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

public class HeroDeckViewBase : uFrame.MVVM.Views.ViewBase {
    /// <summary>
    /// Child views whose view models become BattleDeck and HeroBox during InitializeViewModel.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _BattleDeck;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector()]
    public uFrame.MVVM.Views.ViewBase _HeroBox;
    /// <summary>
    /// Passed to BindProperty for the matching property. FormerlySerializedAs keeps values saved
    /// under the earlier field names.
    /// </summary>
    [FormerlySerializedAs("_BattleDeckonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("BattleDeck")]
    [HideInInspector()]
    protected bool _BattleDeckOnlyWhenChanged;
    [FormerlySerializedAs("_HeroBoxonlyWhenChanged")]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("HeroBox")]
    [HideInInspector()]
    protected bool _HeroBoxOnlyWhenChanged;
    [UFToggleGroup("BattleDeck")]
    [HideInInspector()]
    public bool _BindBattleDeck = true;
    [UFToggleGroup("HeroBox")]
    [HideInInspector()]
    public bool _BindHeroBox = true;
    /// <summary>
    /// Controls whether LoadHeroDeckDoneExecuted is hooked to the LoadHeroDeckDone command.
    /// </summary>
    [UFToggleGroup("LoadHeroDeckDone")]
    [HideInInspector()]
    public bool _BindLoadHeroDeckDone = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(HeroDeckViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject. If a view model of another type is attached, the cast throws.
    /// </summary>
    public HeroDeckViewModel HeroDeck {
        get {
            return ((HeroDeckViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var heroDeck = ((HeroDeckViewModel)(model));
        HeroBattleDeckViewModel heroBattleDeck;
        // A missing view, or a view model of another type, leaves the property null.
        heroBattleDeck = (this._BattleDeck == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._BattleDeck) as HeroBattleDeckViewModel);
        heroDeck.BattleDeck = heroBattleDeck;
        HeroBoxViewModel heroHeroBox;
        heroHeroBox = (this._HeroBox == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroBox) as HeroBoxViewModel);
        heroDeck.HeroBox = heroHeroBox;
    }
    
    public override void Bind() {
        base.Bind();
        // Property bindings are made only after base.Bind, so HeroDeck can be read here.
        if(this._BindBattleDeck) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeck.BattleDeckProperty, this.BattleDeckChanged, this._BattleDeckOnlyWhenChanged);
        }
        if(this._BindHeroBox) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.HeroDeck.HeroBoxProperty, this.HeroBoxChanged, this._HeroBoxOnlyWhenChanged);
        }
        if(this._BindLoadHeroDeckDone) {
            // The handler runs whenever LoadHeroDeckDone executes, including through
            // ExecuteLoadHeroDeckDone below.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.HeroDeck.LoadHeroDeckDone, this.LoadHeroDeckDoneExecuted);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses. They receive the new child view model or the executed command.
    /// </summary>
    public virtual void BattleDeckChanged(HeroBattleDeckViewModel arg1) {
    }
    
    public virtual void HeroBoxChanged(HeroBoxViewModel arg1) {
    }
    
    public virtual void LoadHeroDeckDoneExecuted(LoadHeroDeckDoneCommand command) {
    }
    
    public virtual void ExecuteLoadHeroDeck() {
        // Each Execute method sends a new command with this deck's view model as Sender.
        this.HeroDeck.LoadHeroDeck.OnNext(new LoadHeroDeckCommand() {
                    Sender = this.HeroDeck,
        });
    }
    
    public virtual void ExecuteInitCommonModel() {
        this.HeroDeck.InitCommonModel.OnNext(new InitCommonModelCommand() {
                    Sender = this.HeroDeck,
        });
    }
    
    public virtual void ExecuteLoadHeroDeckDone() {
        this.HeroDeck.LoadHeroDeckDone.OnNext(new LoadHeroDeckDoneCommand() {
                    Sender = this.HeroDeck,
        });
    }
}
