/*
 * Mirrors the multi-equipment reveal for heroes. It keeps an observable collection of
 * HeroAnimationViewModel items and three parameterless signals: one to initialize, one to start
 * loading and one to report that loading is done. Bind creates all four objects and must run
 * first; each Execute method then sends a new command object through its signal. The subclass adds
 * untracked integer fields for limits and counters.
 */
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GachaNewMultiHeroAnimViewModelBase : ViewModel {
    
    private ModelCollection<HeroAnimationViewModel> _HeroeAnimations;
    
    private Signal<LoadNewMultiHeroDoneCommand> _LoadNewMultiHeroDone;
    
    private Signal<LoadNewMultiHeroCommand> _LoadNewMultiHero;
    
    private Signal<InitializeNewMultiHeroCommand> _InitializeNewMultiHero;
    public GachaNewMultiHeroAnimViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The HeroeAnimations name is kept as spelled, and the same string is used in Bind, so a
    /// rename must change both.
    /// </summary>
    public virtual ModelCollection<HeroAnimationViewModel> HeroeAnimations {
        get {
            return _HeroeAnimations;
        }
        set {
            _HeroeAnimations = value;
        }
    }
    
    public virtual Signal<LoadNewMultiHeroDoneCommand> LoadNewMultiHeroDone {
        get {
            return _LoadNewMultiHeroDone;
        }
        set {
            _LoadNewMultiHeroDone = value;
        }
    }
    
    public virtual Signal<LoadNewMultiHeroCommand> LoadNewMultiHero {
        get {
            return _LoadNewMultiHero;
        }
        set {
            _LoadNewMultiHero = value;
        }
    }
    
    public virtual Signal<InitializeNewMultiHeroCommand> InitializeNewMultiHero {
        get {
            return _InitializeNewMultiHero;
        }
        set {
            _InitializeNewMultiHero = value;
        }
    }
    
    /// <summary>
    /// Signals are created before the collection. Before this runs, every Execute method throws on
    /// its null signal.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadNewMultiHeroDone = new Signal<LoadNewMultiHeroDoneCommand>(this);
        this.LoadNewMultiHero = new Signal<LoadNewMultiHeroCommand>(this);
        this.InitializeNewMultiHero = new Signal<InitializeNewMultiHeroCommand>(this);
        _HeroeAnimations = new ModelCollection<HeroAnimationViewModel>(this, "HeroeAnimations");
    }
    
    public virtual void ExecuteLoadNewMultiHeroDone() {
        this.LoadNewMultiHeroDone.OnNext(new LoadNewMultiHeroDoneCommand());
    }
    
    /// <summary>
    /// Unlike the Done signal, this one is meant to start the load. Each call sends a new
    /// LoadNewMultiHeroCommand.
    /// </summary>
    public virtual void ExecuteLoadNewMultiHero() {
        this.LoadNewMultiHero.OnNext(new LoadNewMultiHeroCommand());
    }
    
    public virtual void ExecuteInitializeNewMultiHero() {
        this.InitializeNewMultiHero.OnNext(new InitializeNewMultiHeroCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadNewMultiHeroDone", this.LoadNewMultiHeroDone) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadNewMultiHero", this.LoadNewMultiHero) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("InitializeNewMultiHero", this.InitializeNewMultiHero) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The first two flags mark a collection of view models. No flag for enums or computed
        // values is set.
        list.Add(new ViewModelPropertyInfo(_HeroeAnimations, true, true, false, false));
    }
}

public class GachaNewMultiHeroAnimViewModel : GachaNewMultiHeroAnimViewModelBase {
    
    /// <summary>
    /// MaxRow1 = 5 and MaxHero = 11 are only defaults and are not read in this file.
    /// NumberHeroAdded and LoadingHeroNum start at 0.
    /// </summary>
    public int MaxRow1 = 5;
    
    public int MaxHero = 11;
    
    public int NumberHeroAdded;
    
    public int LoadingHeroNum;
    public GachaNewMultiHeroAnimViewModel(string id) : 
            base(id) {
    }
}
