/*
 * Declares the observable state and command signals of the strengthen screen: two single-value
 * properties, two collections and seven commands. Every backing field stays null until Bind runs.
 * Bind creates each signal with this model as owner, and each property or collection with its
 * owner and a name. The Execute methods push a new command through the matching signal.
 * FillCommands and FillProperties report those same instances, so calling any of them before Bind
 * meets null fields.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class StrengThenViewModelBase : ViewModel {
    
    /// <summary>
    /// The backing fields below are assigned only in Bind or through the virtual setters, and they
    /// are null before that.
    /// </summary>
    private P<HeroAnimationViewModel> _HeroAnimationProperty;
    
    private P<StrengThenType> _StrengThenTypeProperty;
    
    private ModelCollection<SoulStrengThenViewModel> _Souls;
    
    private ModelCollection<HeroIconViewModel> _HeroIcons;
    
    private Signal<ShowEffectCharAbsorbCommand> _ShowEffectCharAbsorb;
    
    private Signal<EndAnimStrengthenCommand> _EndAnimStrengthen;
    
    private Signal<LoadHeroIconsCommand> _LoadHeroIcons;
    
    private Signal<ShowStrengThenViewCommand> _ShowStrengThenView;
    
    private Signal<ChangeSkinHeroCommand> _ChangeSkinHero;
    
    private Signal<ShowLevelUpResultCommand> _ShowLevelUpResult;
    
    private Signal<LoadSoulsCommand> _LoadSouls;

    public StrengThenViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setter swaps the whole observable object, so subscriptions made to the previous instance
    /// stay on it and never see values written to the new one.
    /// </summary>
    public virtual P<HeroAnimationViewModel> HeroAnimationProperty {
        get {
            return _HeroAnimationProperty;
        }
        set {
            _HeroAnimationProperty = value;
        }
    }
    
    public virtual P<StrengThenType> StrengThenTypeProperty {
        get {
            return _StrengThenTypeProperty;
        }
        set {
            _StrengThenTypeProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through HeroAnimationProperty.Value, so this wrapper throws
    /// NullReferenceException if it is used before Bind creates the property object.
    /// </summary>
    public virtual HeroAnimationViewModel HeroAnimation {
        get {
            return HeroAnimationProperty.Value;
        }
        set {
            HeroAnimationProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Assigning here updates the observable value instead of replacing the P instance, so bindings
    /// already attached to it see the change.
    /// </summary>
    public virtual StrengThenType StrengThenType {
        get {
            return StrengThenTypeProperty.Value;
        }
        set {
            StrengThenTypeProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<SoulStrengThenViewModel> Souls {
        get {
            return _Souls;
        }
        set {
            _Souls = value;
        }
    }
    
    public virtual ModelCollection<HeroIconViewModel> HeroIcons {
        get {
            return _HeroIcons;
        }
        set {
            _HeroIcons = value;
        }
    }
    
    /// <summary>
    /// As with the property setters, replacing a signal leaves earlier command subscribers attached
    /// to the old instance.
    /// </summary>
    public virtual Signal<ShowEffectCharAbsorbCommand> ShowEffectCharAbsorb {
        get {
            return _ShowEffectCharAbsorb;
        }
        set {
            _ShowEffectCharAbsorb = value;
        }
    }
    
    public virtual Signal<EndAnimStrengthenCommand> EndAnimStrengthen {
        get {
            return _EndAnimStrengthen;
        }
        set {
            _EndAnimStrengthen = value;
        }
    }
    
    public virtual Signal<LoadHeroIconsCommand> LoadHeroIcons {
        get {
            return _LoadHeroIcons;
        }
        set {
            _LoadHeroIcons = value;
        }
    }
    
    public virtual Signal<ShowStrengThenViewCommand> ShowStrengThenView {
        get {
            return _ShowStrengThenView;
        }
        set {
            _ShowStrengThenView = value;
        }
    }
    
    public virtual Signal<ChangeSkinHeroCommand> ChangeSkinHero {
        get {
            return _ChangeSkinHero;
        }
        set {
            _ChangeSkinHero = value;
        }
    }
    
    public virtual Signal<ShowLevelUpResultCommand> ShowLevelUpResult {
        get {
            return _ShowLevelUpResult;
        }
        set {
            _ShowLevelUpResult = value;
        }
    }
    
    public virtual Signal<LoadSoulsCommand> LoadSouls {
        get {
            return _LoadSouls;
        }
        set {
            _LoadSouls = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first, then every signal, property and collection is created afresh. Calling
    /// Bind again replaces all of them and leaves existing subscribers on the discarded instances.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.ShowEffectCharAbsorb = new Signal<ShowEffectCharAbsorbCommand>(this);
        this.EndAnimStrengthen = new Signal<EndAnimStrengthenCommand>(this);
        this.LoadHeroIcons = new Signal<LoadHeroIconsCommand>(this);
        this.ShowStrengThenView = new Signal<ShowStrengThenViewCommand>(this);
        this.ChangeSkinHero = new Signal<ChangeSkinHeroCommand>(this);
        this.ShowLevelUpResult = new Signal<ShowLevelUpResultCommand>(this);
        this.LoadSouls = new Signal<LoadSoulsCommand>(this);
        // The name strings match the public wrapper names: HeroAnimation and StrengThenType here,
        // and Souls and HeroIcons for the collections.
        this._HeroAnimationProperty = new P<HeroAnimationViewModel>(this, "HeroAnimation");
        this._StrengThenTypeProperty = new P<StrengThenType>(this, "StrengThenType");
        this._Souls = new ModelCollection<SoulStrengThenViewModel>(this, "Souls");
        this._HeroIcons = new ModelCollection<HeroIconViewModel>(this, "HeroIcons");
    }
    
    /// <summary>
    /// Unlike the view-side Execute methods, which set Sender to the view model, these send a
    /// command without assigning Sender.
    /// </summary>
    public virtual void ExecuteShowEffectCharAbsorb() {
        ShowEffectCharAbsorb.OnNext(new ShowEffectCharAbsorbCommand());
    }
    
    public virtual void ExecuteEndAnimStrengthen() {
        EndAnimStrengthen.OnNext(new EndAnimStrengthenCommand());
    }
    
    public virtual void ExecuteLoadHeroIcons() {
        LoadHeroIcons.OnNext(new LoadHeroIconsCommand());
    }
    
    public virtual void ExecuteShowStrengThenView() {
        ShowStrengThenView.OnNext(new ShowStrengThenViewCommand());
    }
    
    public virtual void ExecuteChangeSkinHero() {
        ChangeSkinHero.OnNext(new ChangeSkinHeroCommand());
    }
    
    public virtual void ExecuteShowLevelUpResult() {
        ShowLevelUpResult.OnNext(new ShowLevelUpResultCommand());
    }
    
    public virtual void ExecuteLoadSouls() {
        LoadSouls.OnNext(new LoadSoulsCommand());
    }
    
    /// <summary>
    /// Registers each of the seven signals under its public name. ParameterType typeof(void) marks
    /// every one as taking no argument, matching the parameterless Execute methods.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ShowEffectCharAbsorb", ShowEffectCharAbsorb) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("EndAnimStrengthen", EndAnimStrengthen) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadHeroIcons", LoadHeroIcons) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowStrengThenView", ShowStrengThenView) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChangeSkinHero", ChangeSkinHero) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowLevelUpResult", ShowLevelUpResult) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadSouls", LoadSouls) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Registers the backing instances that Bind created. The two collections share one flag
    /// pattern, and StrengThenType is the only entry with its third flag set.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroAnimationProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_StrengThenTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_Souls, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroIcons, true, true, false, false));
    }
}
