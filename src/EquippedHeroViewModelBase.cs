/*
 * Declares the state and four commands of the equipped-hero view on top of
 * HeroBoxContainerViewModel. Bind creates a Signal for each command and a P wrapper for each of
 * UseCase, BagOfEquip, CurrentHero and HeroEquips. The plain accessors then read and write the
 * Value of those wrappers. Each Execute method wraps its argument in a new command object and
 * passes it to the matching Signal. FillCommands and FillProperties report the same members, by
 * name and parameter type, to the base class's lists.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class EquippedHeroViewModelBase : HeroBoxContainerViewModel {
    /// <summary>
    /// This stays null until Bind or the property setter assigns it. The UseCase accessor reads
    /// through it, so touching UseCase before Bind throws NullReferenceException; the other three
    /// wrapper fields behave the same way.
    /// </summary>
    private P<BagOfEquipUseCase> _UseCaseProperty;
    
    private P<BagOfEquipViewModel> _BagOfEquipProperty;
    
    private P<HeroIconViewModel> _CurrentHeroProperty;
    
    private P<HeroEquipsViewModel> _HeroEquipsProperty;
    
    private Signal<HideAllTabsCommand> _HideAllTabs;
    
    private Signal<ResetEquippedHeroCommand> _ResetEquippedHero;
    
    private Signal<HeroInBagSelectCommand> _HeroInBagSelect;
    
    private Signal<ShowTabEquipCommand> _ShowTabEquip;
    
    public EquippedHeroViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Setting this replaces the wrapper object itself, not its Value, and the plain UseCase
    /// accessor then reads through the new wrapper.
    /// </summary>
    public virtual P<BagOfEquipUseCase> UseCaseProperty {
        get {
            return _UseCaseProperty;
        }
        set {
            _UseCaseProperty = value;
        }
    }
    
    public virtual P<BagOfEquipViewModel> BagOfEquipProperty {
        get {
            return _BagOfEquipProperty;
        }
        set {
            _BagOfEquipProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> CurrentHeroProperty {
        get {
            return _CurrentHeroProperty;
        }
        set {
            _CurrentHeroProperty = value;
        }
    }
    
    public virtual P<HeroEquipsViewModel> HeroEquipsProperty {
        get {
            return _HeroEquipsProperty;
        }
        set {
            _HeroEquipsProperty = value;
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
    
    public virtual BagOfEquipViewModel BagOfEquip {
        get {
            return BagOfEquipProperty.Value;
        }
        set {
            BagOfEquipProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel CurrentHero {
        get {
            return CurrentHeroProperty.Value;
        }
        set {
            CurrentHeroProperty.Value = value;
        }
    }
    
    public virtual HeroEquipsViewModel HeroEquips {
        get {
            return HeroEquipsProperty.Value;
        }
        set {
            HeroEquipsProperty.Value = value;
        }
    }
    
    public virtual Signal<HideAllTabsCommand> HideAllTabs {
        get {
            return _HideAllTabs;
        }
        set {
            _HideAllTabs = value;
        }
    }
    
    public virtual Signal<ResetEquippedHeroCommand> ResetEquippedHero {
        get {
            return _ResetEquippedHero;
        }
        set {
            _ResetEquippedHero = value;
        }
    }
    
    public virtual Signal<HeroInBagSelectCommand> HeroInBagSelect {
        get {
            return _HeroInBagSelect;
        }
        set {
            _HeroInBagSelect = value;
        }
    }
    
    public virtual Signal<ShowTabEquipCommand> ShowTabEquip {
        get {
            return _ShowTabEquip;
        }
        set {
            _ShowTabEquip = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first so inherited members exist before these are created. Calling Bind again
    /// replaces every Signal and wrapper with new instances, and anything still holding the old
    /// ones no longer sees the replacements.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.HideAllTabs = new Signal<HideAllTabsCommand>(this);
        this.ResetEquippedHero = new Signal<ResetEquippedHeroCommand>(this);
        this.HeroInBagSelect = new Signal<HeroInBagSelectCommand>(this);
        this.ShowTabEquip = new Signal<ShowTabEquipCommand>(this);
        // The name string given to each wrapper matches the accessor it backs.
        this._UseCaseProperty = new P<BagOfEquipUseCase>(this, "UseCase");
        this._BagOfEquipProperty = new P<BagOfEquipViewModel>(this, "BagOfEquip");
        this._CurrentHeroProperty = new P<HeroIconViewModel>(this, "CurrentHero");
        this._HeroEquipsProperty = new P<HeroEquipsViewModel>(this, "HeroEquips");
    }
    
    /// <summary>
    /// Each call builds a new command and hands it to the Signal's OnNext. Before Bind the Signal
    /// field is null, so this throws.
    /// </summary>
    public virtual void ExecuteHideAllTabs() {
        this.HideAllTabs.OnNext(new HideAllTabsCommand());
    }
    
    public virtual void ExecuteResetEquippedHero() {
        this.ResetEquippedHero.OnNext(new ResetEquippedHeroCommand());
    }
    
    /// <summary>
    /// The UserHero travels in the command's Argument, and null is passed through unchecked.
    /// </summary>
    public virtual void ExecuteHeroInBagSelect(UserHero argument) {
        this.HeroInBagSelect.OnNext(new HeroInBagSelectCommand() {
                Argument = argument});
    }
    
    public virtual void ExecuteShowTabEquip(bool argument) {
        this.ShowTabEquip.OnNext(new ShowTabEquipCommand() {
                Argument = argument});
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        // A ParameterType of typeof(void) marks a command with no argument, while HeroInBagSelect
        // and ShowTabEquip declare UserHero and bool to match their Execute methods.
        list.Add(new ViewModelCommandInfo("HideAllTabs", this.HideAllTabs) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ResetEquippedHero", this.ResetEquippedHero) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("HeroInBagSelect", this.HeroInBagSelect) {
                    ParameterType = typeof(UserHero)});
        list.Add(new ViewModelCommandInfo("ShowTabEquip", this.ShowTabEquip) {
                    ParameterType = typeof(bool)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // UseCase is registered with only the third flag set, unlike the three view-model-typed
        // properties below, which set only the first.
        list.Add(new ViewModelPropertyInfo(this._UseCaseProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._BagOfEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CurrentHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._HeroEquipsProperty, true, false, false, false));
    }
}
