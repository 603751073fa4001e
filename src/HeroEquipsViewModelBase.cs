/*
 * Holds the equipment panel state for one hero: an int ChangeFlag, the selected
 * EquipInHeroViewModel, the hero, the use case and a collection of equipped items. Bind must run
 * before use, because it creates the five Signals, the four P wrappers and the Equips collection
 * that every accessor and Execute method goes through. Each Execute method builds a new command
 * and passes it to its Signal; SelectEquipInHeroEquips also carries the chosen item as its
 * Argument. FillCommands and FillProperties publish these members to the base lists with their
 * parameter types and flags.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class HeroEquipsViewModelBase : ViewModel {
    /// <summary>
    /// Nothing in this class writes ChangeFlag, so its value comes entirely from outside callers.
    /// </summary>
    private P<int> _ChangeFlagProperty;
    
    private P<EquipInHeroViewModel> _CurrentEquipProperty;
    
    private P<HeroIconViewModel> _HeroProperty;
    
    private P<BagOfEquipUseCase> _UseCaseProperty;
    
    /// <summary>
    /// Unlike the P-backed members, Equips is exposed directly with no Value accessor, and its
    /// setter swaps the whole collection object.
    /// </summary>
    private ModelCollection<EquipInHeroViewModel> _Equips;
    
    private Signal<LoadEquipHeroDoneCommand> _LoadEquipHeroDone;
    
    private Signal<SelectEquipInHeroEquipsCommand> _SelectEquipInHeroEquips;
    
    private Signal<OpenLeveUpEquipCommand> _OpenLeveUpEquip;
    
    private Signal<LoadEquipHeroCommand> _LoadEquipHero;
    
    private Signal<TakeOffEquipOfHeroCommand> _TakeOffEquipOfHero;
    
    public HeroEquipsViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<int> ChangeFlagProperty {
        get {
            return _ChangeFlagProperty;
        }
        set {
            _ChangeFlagProperty = value;
        }
    }
    
    public virtual P<EquipInHeroViewModel> CurrentEquipProperty {
        get {
            return _CurrentEquipProperty;
        }
        set {
            _CurrentEquipProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> HeroProperty {
        get {
            return _HeroProperty;
        }
        set {
            _HeroProperty = value;
        }
    }
    
    public virtual P<BagOfEquipUseCase> UseCaseProperty {
        get {
            return _UseCaseProperty;
        }
        set {
            _UseCaseProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through ChangeFlagProperty.Value, so both throw NullReferenceException
    /// before Bind, as do CurrentEquip, Hero and UseCase.
    /// </summary>
    public virtual int ChangeFlag {
        get {
            return ChangeFlagProperty.Value;
        }
        set {
            ChangeFlagProperty.Value = value;
        }
    }
    
    public virtual EquipInHeroViewModel CurrentEquip {
        get {
            return CurrentEquipProperty.Value;
        }
        set {
            CurrentEquipProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel Hero {
        get {
            return HeroProperty.Value;
        }
        set {
            HeroProperty.Value = value;
        }
    }
    
    public virtual BagOfEquipUseCase UseCase {
        get {
            return UseCaseProperty.Value;
        }
        set {
            UseCaseProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<EquipInHeroViewModel> Equips {
        get {
            return _Equips;
        }
        set {
            _Equips = value;
        }
    }
    
    public virtual Signal<LoadEquipHeroDoneCommand> LoadEquipHeroDone {
        get {
            return _LoadEquipHeroDone;
        }
        set {
            _LoadEquipHeroDone = value;
        }
    }
    
    public virtual Signal<SelectEquipInHeroEquipsCommand> SelectEquipInHeroEquips {
        get {
            return _SelectEquipInHeroEquips;
        }
        set {
            _SelectEquipInHeroEquips = value;
        }
    }
    
    public virtual Signal<OpenLeveUpEquipCommand> OpenLeveUpEquip {
        get {
            return _OpenLeveUpEquip;
        }
        set {
            _OpenLeveUpEquip = value;
        }
    }
    
    public virtual Signal<LoadEquipHeroCommand> LoadEquipHero {
        get {
            return _LoadEquipHero;
        }
        set {
            _LoadEquipHero = value;
        }
    }
    
    public virtual Signal<TakeOffEquipOfHeroCommand> TakeOffEquipOfHero {
        get {
            return _TakeOffEquipOfHero;
        }
        set {
            _TakeOffEquipOfHero = value;
        }
    }
    
    /// <summary>
    /// base.Bind must run first. A second call replaces every Signal, wrapper and the Equips
    /// collection with new instances, cutting off anyone still holding the old ones.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadEquipHeroDone = new Signal<LoadEquipHeroDoneCommand>(this);
        this.SelectEquipInHeroEquips = new Signal<SelectEquipInHeroEquipsCommand>(this);
        this.OpenLeveUpEquip = new Signal<OpenLeveUpEquipCommand>(this);
        this.LoadEquipHero = new Signal<LoadEquipHeroCommand>(this);
        this.TakeOffEquipOfHero = new Signal<TakeOffEquipOfHeroCommand>(this);
        this._ChangeFlagProperty = new P<int>(this, "ChangeFlag");
        this._CurrentEquipProperty = new P<EquipInHeroViewModel>(this, "CurrentEquip");
        this._HeroProperty = new P<HeroIconViewModel>(this, "Hero");
        this._UseCaseProperty = new P<BagOfEquipUseCase>(this, "UseCase");
        // Equips gets its own name string like the wrappers, and it is the only member registered
        // below with the first and second flags together.
        this._Equips = new ModelCollection<EquipInHeroViewModel>(this, "Equips");
    }
    
    public virtual void ExecuteLoadEquipHeroDone() {
        this.LoadEquipHeroDone.OnNext(new LoadEquipHeroDoneCommand());
    }
    
    /// <summary>
    /// The Argument may be null, and the command forwards whatever item it is given without
    /// checking.
    /// </summary>
    public virtual void ExecuteSelectEquipInHeroEquips(EquipInHeroViewModel argument) {
        this.SelectEquipInHeroEquips.OnNext(new SelectEquipInHeroEquipsCommand() {
                Argument = argument});
    }
    
    public virtual void ExecuteOpenLeveUpEquip() {
        this.OpenLeveUpEquip.OnNext(new OpenLeveUpEquipCommand());
    }
    
    public virtual void ExecuteLoadEquipHero() {
        this.LoadEquipHero.OnNext(new LoadEquipHeroCommand());
    }
    
    public virtual void ExecuteTakeOffEquipOfHero() {
        this.TakeOffEquipOfHero.OnNext(new TakeOffEquipOfHeroCommand());
    }
    
    /// <summary>
    /// Only SelectEquipInHeroEquips declares a parameter type other than void, which matches the
    /// only Execute method here that takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadEquipHeroDone", this.LoadEquipHeroDone) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SelectEquipInHeroEquips", this.SelectEquipInHeroEquips) {
                    ParameterType = typeof(EquipInHeroViewModel)});
        list.Add(new ViewModelCommandInfo("OpenLeveUpEquip", this.OpenLeveUpEquip) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadEquipHero", this.LoadEquipHero) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("TakeOffEquipOfHero", this.TakeOffEquipOfHero) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // ChangeFlag sets no flag, UseCase sets only the third, CurrentEquip and Hero set only the
        // first, and Equips sets the first and second.
        list.Add(new ViewModelPropertyInfo(this._ChangeFlagProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._UseCaseProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._Equips, true, true, false, false));
    }
}
