/*
 * Exposes eight parameterless command signals for a hero menu, covering material, codex, deck,
 * level up, evolution, formation, selling and the hero list, and keeps no properties. Bind must
 * come first, since it creates every signal. After that, each Execute call publishes a fresh,
 * empty command, and FillCommands registers the same signal instances by name with a void
 * parameter type. Subscribers decide what each command does, since the class never listens to its
 * own signals.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class HeroMenuViewModelBase : ViewModel {
    /// <summary>
    /// Signal fields are null until Bind, and every Execute method and FillCommands read them, so
    /// both depend on Bind.
    /// </summary>
    private Signal<OpenMaterialCommand> _OpenMaterial;
    
    private Signal<OpenCodexCommand> _OpenCodex;
    
    private Signal<OpenHeroDeckCommand> _OpenHeroDeck;
    
    private Signal<OpenHeroLevelUpCommand> _OpenHeroLevelUp;
    
    private Signal<OpenHeroEvolutionCommand> _OpenHeroEvolution;
    
    private Signal<OpenHeroFormationCommand> _OpenHeroFormation;
    
    private Signal<OpenSellHeroCommand> _OpenSellHero;
    
    private Signal<OpenHeroListCommand> _OpenHeroList;
    
    public HeroMenuViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual Signal<OpenMaterialCommand> OpenMaterial {
        get {
            return _OpenMaterial;
        }
        set {
            // The setter is public and virtual. Assigning a new signal after binding means later
            // Execute calls publish on the new one, while anything subscribed to the old instance
            // no longer receives them.
            _OpenMaterial = value;
        }
    }
    
    public virtual Signal<OpenCodexCommand> OpenCodex {
        get {
            return _OpenCodex;
        }
        set {
            _OpenCodex = value;
        }
    }
    
    public virtual Signal<OpenHeroDeckCommand> OpenHeroDeck {
        get {
            return _OpenHeroDeck;
        }
        set {
            _OpenHeroDeck = value;
        }
    }
    
    public virtual Signal<OpenHeroLevelUpCommand> OpenHeroLevelUp {
        get {
            return _OpenHeroLevelUp;
        }
        set {
            _OpenHeroLevelUp = value;
        }
    }
    
    public virtual Signal<OpenHeroEvolutionCommand> OpenHeroEvolution {
        get {
            return _OpenHeroEvolution;
        }
        set {
            _OpenHeroEvolution = value;
        }
    }
    
    public virtual Signal<OpenHeroFormationCommand> OpenHeroFormation {
        get {
            return _OpenHeroFormation;
        }
        set {
            _OpenHeroFormation = value;
        }
    }
    
    public virtual Signal<OpenSellHeroCommand> OpenSellHero {
        get {
            return _OpenSellHero;
        }
        set {
            _OpenSellHero = value;
        }
    }
    
    public virtual Signal<OpenHeroListCommand> OpenHeroList {
        get {
            return _OpenHeroList;
        }
        set {
            _OpenHeroList = value;
        }
    }
    
    /// <summary>
    /// Eight signals are created here and eight are registered in FillCommands. A new command needs
    /// an entry in both places, plus an Execute method.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.OpenMaterial = new Signal<OpenMaterialCommand>(this);
        this.OpenCodex = new Signal<OpenCodexCommand>(this);
        this.OpenHeroDeck = new Signal<OpenHeroDeckCommand>(this);
        this.OpenHeroLevelUp = new Signal<OpenHeroLevelUpCommand>(this);
        this.OpenHeroEvolution = new Signal<OpenHeroEvolutionCommand>(this);
        this.OpenHeroFormation = new Signal<OpenHeroFormationCommand>(this);
        this.OpenSellHero = new Signal<OpenSellHeroCommand>(this);
        this.OpenHeroList = new Signal<OpenHeroListCommand>(this);
    }
    
    public virtual void ExecuteOpenMaterial() {
        this.OpenMaterial.OnNext(new OpenMaterialCommand());
    }
    
    public virtual void ExecuteOpenCodex() {
        this.OpenCodex.OnNext(new OpenCodexCommand());
    }
    
    public virtual void ExecuteOpenHeroDeck() {
        this.OpenHeroDeck.OnNext(new OpenHeroDeckCommand());
    }
    
    public virtual void ExecuteOpenHeroLevelUp() {
        this.OpenHeroLevelUp.OnNext(new OpenHeroLevelUpCommand());
    }
    
    public virtual void ExecuteOpenHeroEvolution() {
        this.OpenHeroEvolution.OnNext(new OpenHeroEvolutionCommand());
    }
    
    public virtual void ExecuteOpenHeroFormation() {
        this.OpenHeroFormation.OnNext(new OpenHeroFormationCommand());
    }
    
    public virtual void ExecuteOpenSellHero() {
        this.OpenSellHero.OnNext(new OpenSellHeroCommand());
    }
    
    public virtual void ExecuteOpenHeroList() {
        this.OpenHeroList.OnNext(new OpenHeroListCommand());
    }
    
    /// <summary>
    /// The names registered here are string literals that repeat the property names, so renaming a
    /// property leaves its registered name unchanged.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenMaterial", OpenMaterial) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenCodex", OpenCodex) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroDeck", OpenHeroDeck) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroLevelUp", OpenHeroLevelUp) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroEvolution", OpenHeroEvolution) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroFormation", OpenHeroFormation) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenSellHero", OpenSellHero) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroList", OpenHeroList) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Adds no properties, since this menu holds only command signals.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
// Code based ViewModel for HeroMenu
public class HeroMenuViewModel : HeroMenuViewModelBase {
    
    public HeroMenuViewModel(string id) : 
            base(id) {
    }
}
