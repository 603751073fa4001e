/*
 * View model holding one battle deck view model and a collection of formation view models, plus
 * two command signals. Bind creates the signals, the BattleDeck observable and the Formations
 * collection, after which FillCommands and FillProperties publish them by name.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class HeroFormationViewModelBase : ViewModel {
    private P<HeroBattleDeckViewModel> _BattleDeckProperty;
    /// <summary>
    /// Null until Bind, so reading BattleDeck or using Formations earlier dereferences null.
    /// </summary>
    private ModelCollection<FormationViewModel> _Formations;
    private Signal<LoadHeroFormationCommand> _LoadHeroFormation;
    private Signal<SelectHeroFormationCommand> _SelectHeroFormation;
    
    public HeroFormationViewModelBase(string id)
        : base(id) {
    }
    
    public virtual P<HeroBattleDeckViewModel> BattleDeckProperty {
        get {
            return _BattleDeckProperty;
        }
        set {
            _BattleDeckProperty = value;
        }
    }
    
    /// <summary>
    /// Setting Formations swaps the collection object; anything subscribed to the old one keeps the
    /// old one.
    /// </summary>
    public virtual ModelCollection<FormationViewModel> Formations {
        get {
            return _Formations;
        }
        set {
            _Formations = value;
        }
    }

    public virtual HeroBattleDeckViewModel BattleDeck {
        get {
            return BattleDeckProperty.Value;
        }
        set {
            BattleDeckProperty.Value = value;
        }
    }
    
    public virtual Signal<LoadHeroFormationCommand> LoadHeroFormation {
        get {
            return _LoadHeroFormation;
        }
        set {
            _LoadHeroFormation = value;
        }
    }
    
    public virtual Signal<SelectHeroFormationCommand> SelectHeroFormation {
        get {
            return _SelectHeroFormation;
        }
        set {
            _SelectHeroFormation = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        LoadHeroFormation = new Signal<LoadHeroFormationCommand>(this);
        SelectHeroFormation = new Signal<SelectHeroFormationCommand>(this);
        _BattleDeckProperty = new P<HeroBattleDeckViewModel>(this, "BattleDeck");
        // Each Bind assigns a new collection object, replacing any earlier one along with what it
        // held.
        _Formations = new ModelCollection<FormationViewModel>(this, "Formations");
    }
    
    /// <summary>
    /// Both Execute methods push a fresh argument-free command through their signal, matching the
    /// void ParameterType registered in FillCommands.
    /// </summary>
    public virtual void ExecuteLoadHeroFormation() {
        LoadHeroFormation.OnNext(new LoadHeroFormationCommand());
    }
    
    public virtual void ExecuteSelectHeroFormation() {
        SelectHeroFormation.OnNext(new SelectHeroFormationCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadHeroFormation", LoadHeroFormation) { ParameterType=typeof(void) });
        list.Add(new ViewModelCommandInfo("SelectHeroFormation", SelectHeroFormation) { ParameterType=typeof(void) });
    }

    protected override void FillProperties(List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The first flag is set for both entries, whose values are view models, and the second
        // only for the Formations collection.
        list.Add(new ViewModelPropertyInfo(_BattleDeckProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Formations, true, true, false, false));
    }
}
