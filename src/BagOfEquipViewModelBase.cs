/*
 * Holds the observable state and command signals for a bag-of-equipment view model in the uFrame
 * MVVM layer, along with small command payload classes. Bind creates every P<T> wrapper, every
 * signal and the Equips collection. The plain-valued properties and the Execute methods therefore
 * only work after Bind has run. Each Execute method wraps its argument in a new command object and
 * pushes it through the matching signal with OnNext, leaving the handling to whatever subscribes.
 * FillCommands and FillProperties list the same signals and wrappers under string names so the
 * framework can discover them.
 */
using System;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
 
 
 
/// <summary>
/// Empty command types carry no data; sending one only signals that the action was requested.
/// </summary>
public class ReloadPageLevelUpEquipCommand : ViewModelCommand
{
}
/// <summary>
/// ShowEquipCommand and ShowTabEquipCommand carry a single bool, and HeroInBagSelectCommand carries
/// a UserHero, each through a plain get/set Argument with no validation.
/// </summary>
public class ShowEquipCommand : ViewModelCommand
{
    
    private bool _Argument;
    
    public bool Argument
    {
        get
        {
            return this._Argument;
        }
        set
        {
            this._Argument = value;
        }
    }
}
public class OnEffectCommand : ViewModelCommand
{
}
public class LoadCompareEquipCommand : ViewModelCommand
{
}
public class DeSelectEquipCommand : ViewModelCommand
{
}
public class SelectEquipCommand : ViewModelCommand
{
}
public class LoadEquipCommand : ViewModelCommand
{
}
public class HideAllTabsCommand : ViewModelCommand
{
}
public class ResetEquippedHeroCommand : ViewModelCommand
{
}
public class HeroInBagSelectCommand : ViewModelCommand
{
    
    /// <summary>
    /// Holds a reference to the hero, so it stays null unless the sender assigns one.
    /// </summary>
    private UserHero _Argument;
    
    public UserHero Argument
    {
        get
        {
            return this._Argument;
        }
        set
        {
            this._Argument = value;
        }
    }
}
public class ShowTabEquipCommand : ViewModelCommand
{
    
    private bool _Argument;
    
    public bool Argument
    {
        get
        {
            return this._Argument;
        }
        set
        {
            this._Argument = value;
        }
    }
}
/// <summary>
/// These four types derive from no base class and hold no members, unlike the ViewModelCommand
/// types above.
/// </summary>
public class FilterOnly1StarEquipCommand
{
}
public class NonFilterStarEquipCommand
{
}
public class PopupEquippedHeroConfirmNoCommand
{
}
public class PopupEquippedHeroConfirmYesCommand
{
}

/// <summary>
/// View Model Code for: BagOfEquipViewModel
/// </summary>
public class BagOfEquipViewModelBase : ViewModel
{
    /// <summary>
    /// Observable wrappers behind the plain-valued properties below; all stay null until Bind
    /// creates them.
    /// </summary>
    private P<string> _DescriptionProperty;
    private P<SortDirection> _SortDirectionProperty;
    private P<EquipSelectCondition> _SelectConditionProperty;
    private P<int> _MaxSelectProperty;
    private P<BagOfEquipUseCase> _UseCaseProperty;
    private P<bool> _OverrideSelectProperty;
    
    /// <summary>
    /// Collection of child equip view models, null until Bind creates it under the name Equips.
    /// </summary>
    private ModelCollection<EquipViewModel> _Equips;

    /// <summary>
    /// One signal per command; the Execute methods publish through these, and they are null until
    /// Bind.
    /// </summary>
    private Signal<SetEquipToCompareCommand> _SetEquipToCompare;
    private Signal<ShowAllEquipInBagCommand> _ShowAllEquipInBag;
    private Signal<HideAllEquipInBagCommand> _HideAllEquipInBag;
    private Signal<RunFilterConditionCommand> _RunFilterCondition;
    private Signal<LoadEquipBagCommand> _LoadEquipBag;
    private Signal<SelectEquipInBagCommand> _SelectEquipInBag;
    private Signal<DeSelectEquipInBagCommand> _DeSelectEquipInBag;
    private Signal<SelectFirstEquipInBagCommand> _SelectFirstEquipInBag;
        
    public BagOfEquipViewModelBase(string id) : base(id)
    {
    }
    
    /// <summary>
    /// The setter swaps the whole wrapper rather than its value, so a value set on the new wrapper
    /// isn't seen by anything subscribed to the old one; use Description to change the value.
    /// </summary>
    public virtual P<string> DescriptionProperty
    {
        get
        {
            return this._DescriptionProperty;
        }
        set
        {
            this._DescriptionProperty = value;
        }
    }
    
    public virtual P<SortDirection> SortDirectionProperty
    {
        get
        {
            return this._SortDirectionProperty;
        }
        set
        {
            this._SortDirectionProperty = value;
        }
    }
    
    public virtual P<EquipSelectCondition> SelectConditionProperty
    {
        get
        {
            return this._SelectConditionProperty;
        }
        set
        {
            this._SelectConditionProperty = value;
        }
    }
    
    public virtual P<int> MaxSelectProperty
    {
        get
        {
            return this._MaxSelectProperty;
        }
        set
        {
            this._MaxSelectProperty = value;
        }
    }
    
    public virtual P<BagOfEquipUseCase> UseCaseProperty
    {
        get
        {
            return this._UseCaseProperty;
        }
        set
        {
            this._UseCaseProperty = value;
        }
    }
    
    public virtual P<bool> OverrideSelectProperty
    {
        get
        {
            return this._OverrideSelectProperty;
        }
        set
        {
            this._OverrideSelectProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through DescriptionProperty, so this throws NullReferenceException
    /// before Bind. A write changes Value on the existing wrapper, which is what its observers see.
    /// The other plain-valued properties below follow the same pattern.
    /// </summary>
    public virtual string Description
    {
        get
        {
            return DescriptionProperty.Value;
        }
        set
        {
            DescriptionProperty.Value = value;
        }
    }
    
    public virtual SortDirection SortDirection
    {
        get
        {
            return SortDirectionProperty.Value;
        }
        set
        {
            SortDirectionProperty.Value = value;
        }
    }
    
    public virtual EquipSelectCondition SelectCondition
    {
        get
        {
            return SelectConditionProperty.Value;
        }
        set
        {
            SelectConditionProperty.Value = value;
        }
    }
    
    public virtual int MaxSelect
    {
        get
        {
            return MaxSelectProperty.Value;
        }
        set
        {
            MaxSelectProperty.Value = value;
        }
    }
    
    public virtual BagOfEquipUseCase UseCase
    {
        get
        {
            return UseCaseProperty.Value;
        }
        set
        {
            UseCaseProperty.Value = value;
        }
    }
    
    public virtual bool OverrideSelect
    {
        get
        {
            return OverrideSelectProperty.Value;
        }
        set
        {
            OverrideSelectProperty.Value = value;
        }
    }
        
    /// <summary>
    /// Unlike the scalar properties, there is no value pass-through here; callers add and remove
    /// items on the collection itself.
    /// </summary>
    public virtual ModelCollection<EquipViewModel> Equips
    {
        get
        {
            return this._Equips;
        }
        set
        {
            this._Equips = value;
        }
    }
    
    public virtual Signal<SetEquipToCompareCommand> SetEquipToCompare
    {
        get
        {
            return this._SetEquipToCompare;
        }
        set
        {
            this._SetEquipToCompare = value;
        }
    }
    
    public virtual Signal<ShowAllEquipInBagCommand> ShowAllEquipInBag
    {
        get
        {
            return this._ShowAllEquipInBag;
        }
        set
        {
            this._ShowAllEquipInBag = value;
        }
    }
    
    public virtual Signal<HideAllEquipInBagCommand> HideAllEquipInBag
    {
        get
        {
            return this._HideAllEquipInBag;
        }
        set
        {
            this._HideAllEquipInBag = value;
        }
    }
    
    public virtual Signal<RunFilterConditionCommand> RunFilterCondition
    {
        get
        {
            return this._RunFilterCondition;
        }
        set
        {
            this._RunFilterCondition = value;
        }
    }
    
    public virtual Signal<LoadEquipBagCommand> LoadEquipBag
    {
        get
        {
            return this._LoadEquipBag;
        }
        set
        {
            this._LoadEquipBag = value;
        }
    }
    
    public virtual Signal<SelectEquipInBagCommand> SelectEquipInBag
    {
        get
        {
            return this._SelectEquipInBag;
        }
        set
        {
            this._SelectEquipInBag = value;
        }
    }
    
    public virtual Signal<DeSelectEquipInBagCommand> DeSelectEquipInBag
    {
        get
        {
            return this._DeSelectEquipInBag;
        }
        set
        {
            this._DeSelectEquipInBag = value;
        }
    }
    
    public virtual Signal<SelectFirstEquipInBagCommand> SelectFirstEquipInBag
    {
        get
        {
            return this._SelectFirstEquipInBag;
        }
        set
        {
            this._SelectFirstEquipInBag = value;
        }
    }
    
    /// <summary>
    /// Creates every signal, observable property and the collection. Each call replaces the
    /// previous instances, so subscriptions made on earlier ones stop receiving anything from the
    /// Execute methods or property writes.
    /// </summary>
    public override void Bind()
    {
        // Base members are set up before these, the same base-first order used in FillCommands and
        // FillProperties.
        base.Bind();
        // Signals are assigned through the virtual properties, while the P<T> wrappers and the
        // collection below go straight into their fields. A derived override of a signal setter
        // therefore sees this assignment, but an override of a wrapper setter does not.
        SetEquipToCompare = new Signal<SetEquipToCompareCommand>(this);
        ShowAllEquipInBag = new Signal<ShowAllEquipInBagCommand>(this);
        HideAllEquipInBag = new Signal<HideAllEquipInBagCommand>(this);
        RunFilterCondition = new Signal<RunFilterConditionCommand>(this);
        LoadEquipBag = new Signal<LoadEquipBagCommand>(this);
        SelectEquipInBag = new Signal<SelectEquipInBagCommand>(this);
        DeSelectEquipInBag = new Signal<DeSelectEquipInBagCommand>(this);
        SelectFirstEquipInBag = new Signal<SelectFirstEquipInBagCommand>(this);
        // The name string given to each wrapper matches its property name, for example
        // "Description" for Description; keep them in step when renaming.
        _DescriptionProperty = new P<string>(this,"Description");
        _SortDirectionProperty = new P<SortDirection>(this,"SortDirection");
        _SelectConditionProperty = new P<EquipSelectCondition>(this,"SelectCondition");
        _MaxSelectProperty = new P<int>(this,"MaxSelect");
        _UseCaseProperty = new P<BagOfEquipUseCase>(this,"UseCase");
        _OverrideSelectProperty = new P<bool>(this,"OverrideSelect");

        _Equips = new ModelCollection<EquipViewModel>(this,"Equips");        
    }
    
    /// <summary>
    /// Wraps the UserEquip in a new command as Argument and publishes it; throws
    /// NullReferenceException if Bind has not created the signal. The other Execute methods follow
    /// this shape, with the parameterless ones sending an empty command.
    /// </summary>
    public virtual void ExecuteSetEquipToCompare(UserEquip argument)
    {
         
         SetEquipToCompare.OnNext(new SetEquipToCompareCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteShowAllEquipInBag()
    {
         ShowAllEquipInBag.OnNext(new ShowAllEquipInBagCommand());
    }
    
    public virtual void ExecuteHideAllEquipInBag(string argument)
    {
         
         HideAllEquipInBag.OnNext(new HideAllEquipInBagCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteRunFilterCondition()
    {
         RunFilterCondition.OnNext(new RunFilterConditionCommand());
    }
    
    public virtual void ExecuteLoadEquipBag()
    {
         LoadEquipBag.OnNext(new LoadEquipBagCommand());
    }
    
    public virtual void ExecuteSelectEquipInBag(EquipViewModel argument)
    {
         
         SelectEquipInBag.OnNext(new SelectEquipInBagCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteDeSelectEquipInBag(EquipViewModel argument)
    {
         
         DeSelectEquipInBag.OnNext(new DeSelectEquipInBagCommand(){ Argument = argument});
    }
    
    public virtual void ExecuteSelectFirstEquipInBag()
    {
         SelectFirstEquipInBag.OnNext(new SelectFirstEquipInBagCommand());
    }
    
    /// <summary>
    /// Fills the available commands that can be sent to the VM.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        // Each entry pairs a name with its signal and records the payload type the matching
        // Execute method passes, with typeof(void) for the parameterless ones. For example,
        // HideAllEquipInBag is registered with System.String because ExecuteHideAllEquipInBag
        // wraps a string.
        base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SetEquipToCompare", SetEquipToCompare) { ParameterType = typeof(UserEquip)});
            list.Add(new ViewModelCommandInfo("ShowAllEquipInBag", ShowAllEquipInBag) { ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("HideAllEquipInBag", HideAllEquipInBag) { ParameterType = typeof(System.String)});
            list.Add(new ViewModelCommandInfo("RunFilterCondition", RunFilterCondition) { ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoadEquipBag", LoadEquipBag) { ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SelectEquipInBag", SelectEquipInBag) { ParameterType = typeof(EquipViewModel)});
            list.Add(new ViewModelCommandInfo("DeSelectEquipInBag", DeSelectEquipInBag) { ParameterType = typeof(EquipViewModel)});
            list.Add(new ViewModelCommandInfo("SelectFirstEquipInBag", SelectFirstEquipInBag) { ParameterType = typeof(void)});
    }
    
    
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The scalar wrappers all have four false flags except SortDirection and UseCase, which
        // set the third. Equips, further down, is the only entry with the first two set.
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_SortDirectionProperty,false,false,true,false));
        list.Add(new ViewModelPropertyInfo(_SelectConditionProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_MaxSelectProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_UseCaseProperty,false,false,true,false));
        list.Add(new ViewModelPropertyInfo(_OverrideSelectProperty,false,false,false,false));

        list.Add(new ViewModelPropertyInfo(_Equips, true, true,false,false));        
    }
}
