/*
 * Exposes four parameterless command signals for a hero strengthening menu: rank up, over-limit,
 * fusion and a return to the hero menu. Bind builds them, and each Execute method publishes a new,
 * empty command on its signal. FillCommands registers all four by name with a void parameter type,
 * and there is no state to register as properties.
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

public class HeroStrengthenMenuViewModelBase : ViewModel {
    private Signal<OpenHeroRankUpCommand> _OpenHeroRankUp;
    
    /// <summary>
    /// Handled like the three open commands, with the same creation in Bind and the same void
    /// registration.
    /// </summary>
    private Signal<BackToHeroMenuCommand> _BackToHeroMenu;
    
    private Signal<OpenHeroOverLimitCommand> _OpenHeroOverLimit;
    
    private Signal<OpenHeroFusionCommand> _OpenHeroFusion;
    
    public HeroStrengthenMenuViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual Signal<OpenHeroRankUpCommand> OpenHeroRankUp {
        get {
            return _OpenHeroRankUp;
        }
        set {
            _OpenHeroRankUp = value;
        }
    }
    
    public virtual Signal<BackToHeroMenuCommand> BackToHeroMenu {
        get {
            return _BackToHeroMenu;
        }
        set {
            _BackToHeroMenu = value;
        }
    }
    
    public virtual Signal<OpenHeroOverLimitCommand> OpenHeroOverLimit {
        get {
            return _OpenHeroOverLimit;
        }
        set {
            _OpenHeroOverLimit = value;
        }
    }
    
    public virtual Signal<OpenHeroFusionCommand> OpenHeroFusion {
        get {
            return _OpenHeroFusion;
        }
        set {
            _OpenHeroFusion = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.OpenHeroRankUp = new Signal<OpenHeroRankUpCommand>(this);
        this.BackToHeroMenu = new Signal<BackToHeroMenuCommand>(this);
        this.OpenHeroOverLimit = new Signal<OpenHeroOverLimitCommand>(this);
        this.OpenHeroFusion = new Signal<OpenHeroFusionCommand>(this);
    }
    
    public virtual void ExecuteOpenHeroRankUp() {
        this.OpenHeroRankUp.OnNext(new OpenHeroRankUpCommand());
    }
    
    /// <summary>
    /// Each call publishes at once. Nothing here blocks a repeated call while an earlier one is
    /// still being handled.
    /// </summary>
    public virtual void ExecuteBackToHeroMenu() {
        this.BackToHeroMenu.OnNext(new BackToHeroMenuCommand());
    }
    
    public virtual void ExecuteOpenHeroOverLimit() {
        this.OpenHeroOverLimit.OnNext(new OpenHeroOverLimitCommand());
    }
    
    public virtual void ExecuteOpenHeroFusion() {
        this.OpenHeroFusion.OnNext(new OpenHeroFusionCommand());
    }
    
    /// <summary>
    /// Registration order follows the order of creation in Bind, and BackToHeroMenu sits second,
    /// between rank up and over-limit.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenHeroRankUp", OpenHeroRankUp) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("BackToHeroMenu", BackToHeroMenu) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroOverLimit", OpenHeroOverLimit) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenHeroFusion", OpenHeroFusion) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
// Code based ViewModel for HeroStrengthenMenu
public class HeroStrengthenMenuViewModel : HeroStrengthenMenuViewModelBase {
    
    /// <summary>
    /// Forwards id unchanged. The class adds no members, so all behavior comes from the base class.
    /// </summary>
    public HeroStrengthenMenuViewModel(string id) : 
            base(id) {
    }
}
