/*
 * Declares command classes, mostly empty, and pairs of uFrame view models in which a Base class
 * holds the bindable state and a thin subclass adds plain fields or auto-properties. In each Base
 * class, Bind calls base.Bind and then creates the P wrappers, ModelCollections and Signals that
 * the class declares. The typed properties read and write through a wrapper's Value, and each
 * Execute method pushes a fresh command object into its Signal. FillCommands and FillProperties
 * call the base version first and then append this class's members, so the base class's entries
 * come before the derived ones. Bind must run before any typed property, Execute method or Fill
 * method is used, because until then the backing fields are null.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Carries no data; like most command classes here, only its type sets it apart from the others.
/// </summary>
public class InitPopupModelCommand : ViewModelCommand
{
}
/// <summary>
/// One of the two commands here that carry data: Argument holds a HeroAnimationViewModel and stays
/// null until a caller sets it.
/// </summary>
public class OnPopupLoadBaseAnimCommand : ViewModelCommand
{
    private HeroAnimationViewModel _Argument;

    /// <summary>
    /// A plain field-backed property, unlike the wrapped properties of the view models below.
    /// </summary>
    public HeroAnimationViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
/// <summary>
/// Same shape as OnPopupLoadBaseAnimCommand; only the type tells the two apart.
/// </summary>
public class OnPopupLoadNewAnimCommand : ViewModelCommand
{
    private HeroAnimationViewModel _Argument;

    public HeroAnimationViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
public class OnShowLevelUpResultCommand : ViewModelCommand
{
}
public class OnLevelUpCommand : ViewModelCommand
{
}
public class OnOverLimitCommand : ViewModelCommand
{
}
public class ReloadConfirmExpandEquipCommand : ViewModelCommand
{
}
public class OnRankUpInfoCommand : ViewModelCommand
{
}
public class OnRankUpCommand : ViewModelCommand
{
}
public class OnInitHolyWaterCommand : ViewModelCommand
{
}
public class OnFusionCommand : ViewModelCommand
{
}
public class OnConfirmYesCommand : ViewModelCommand
{
}
public class OnConfirmNoCommand : ViewModelCommand
{
}
/// <summary>
/// The only command EquipTypeSlotViewModelBase raises, sent by ExecuteSelectThisEquipType with no
/// data attached.
/// </summary>
public class SelectThisEquipTypeCommand : ViewModelCommand
{
}

public class OnShowMaterialRequestCommand
{

}


/// <summary>
/// Holds a slot's EquipSlotType and a disabled flag, plus one parameterless command signal.
/// </summary>
public class EquipTypeSlotViewModelBase : ViewModel
{
    
    /// <summary>
    /// Null until Bind assigns it; TypeEquip dereferences it, so reading or writing TypeEquip
    /// before Bind throws NullReferenceException.
    /// </summary>
    private P<EquipSlotType> _TypeEquipProperty;
    
    private P<bool> _IsDisableProperty;
    
    /// <summary>
    /// Replaced by a new Signal on each Bind call, so anything still holding the earlier instance
    /// no longer sees commands sent afterwards.
    /// </summary>
    private Signal<SelectThisEquipTypeCommand> _SelectThisEquipType;
    /// <summary>
    /// Initialize a new instance of the <see cref="EquipTypeSlotViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public EquipTypeSlotViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// The setter swaps the wrapper without touching any list FillProperties has already filled, so
    /// such a list keeps the wrapper that was current when it ran.
    /// </summary>
    public virtual P<EquipSlotType> TypeEquipProperty
    {
        get
        {
            return _TypeEquipProperty;
        }
        set
        {
            _TypeEquipProperty = value;
        }
    }
    
    public virtual P<bool> IsDisableProperty
    {
        get
        {
            return _IsDisableProperty;
        }
        set
        {
            _IsDisableProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go straight to TypeEquipProperty.Value, so an override of TypeEquipProperty
    /// changes which wrapper this property uses.
    /// </summary>
    public virtual EquipSlotType TypeEquip
    {
        get
        {
            return this.TypeEquipProperty.Value;
        }
        set
        {
            this.TypeEquipProperty.Value = value;
        }
    }
    
    public virtual bool IsDisable
    {
        get
        {
            return this.IsDisableProperty.Value;
        }
        set
        {
            this.IsDisableProperty.Value = value;
        }
    }
    
    public virtual Signal<SelectThisEquipTypeCommand> SelectThisEquipType
    {
        get
        {
            return _SelectThisEquipType;
        }
        set
        {
            _SelectThisEquipType = value;
        }
    }
    
    /// <summary>
    /// Creates this class's signal and wrappers only after the base class has bound; each call
    /// builds new instances and drops the previous ones.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Assigned through the virtual setter, while the two wrappers below are written straight
        // to their fields, so an override of the SelectThisEquipType setter sees this assignment
        // but overrides of the wrapper property setters do not.
        this.SelectThisEquipType = new Signal<SelectThisEquipTypeCommand>(this);
        // The name string equals the name of the member that exposes the value, here TypeEquip;
        // the same pairing holds for every wrapper and collection created in this document.
        this._TypeEquipProperty = new P<EquipSlotType>(this, "TypeEquip");
        this._IsDisableProperty = new P<bool>(this, "IsDisable");
    }
    
    public virtual void ExecuteSelectThisEquipType()
    {
        // A new command object per call, so no state carries over from one selection to the next;
        // throws NullReferenceException if Bind has not yet created the signal.
        this.SelectThisEquipType.OnNext(new SelectThisEquipTypeCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType is typeof(void), matching the parameterless ExecuteSelectThisEquipType;
        // every command registered in this document is registered the same way.
        list.Add(new ViewModelCommandInfo("SelectThisEquipType", this.SelectThisEquipType){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags are false here, as for every string, bool and enum wrapper in this
        // document; wrappers holding view models set the first flag, and collections set the first
        // two.
        list.Add(new ViewModelPropertyInfo(_TypeEquipProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsDisableProperty, false, false, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : EquipTypeSlot
/// </summary>
public class EquipTypeSlotViewModel : EquipTypeSlotViewModelBase
{
    /// <summary>
    /// Initialize a new instance of the <see cref="EquipTypeSlotViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public EquipTypeSlotViewModel(string id) : 
            base(id)
    {
    }
}

/// <summary>
/// Holds a material hero in two wrappers, a MaterialViewModel wrapper, a list of MaterialViewModels
/// and one parameterless command; base.Bind and the base Fill methods bring in
/// StrengthenCommonViewModel's members first.
/// </summary>
public class HeroExpandEquipViewModelBase : StrengthenCommonViewModel
{
    
    private P<MaterialViewModel> _RainbowPriceProperty;
    
    /// <summary>
    /// MaterialHeroView and MaterialHero are two separate wrappers of the same type, each bound
    /// under its own name; code here never copies one into the other.
    /// </summary>
    private P<HeroIconViewModel> _MaterialHeroViewProperty;
    
    private P<HeroIconViewModel> _MaterialHeroProperty;
    
    /// <summary>
    /// A new collection is built on every Bind, so references taken before a repeat Bind point at
    /// the discarded one.
    /// </summary>
    private ModelCollection<MaterialViewModel> _Rainbows;
    
    private Signal<OnHeroExpandEquipCommand> _OnHeroExpandEquip;
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroExpandEquipViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroExpandEquipViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<MaterialViewModel> RainbowPriceProperty
    {
        get
        {
            return _RainbowPriceProperty;
        }
        set
        {
            _RainbowPriceProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> MaterialHeroViewProperty
    {
        get
        {
            return _MaterialHeroViewProperty;
        }
        set
        {
            _MaterialHeroViewProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> MaterialHeroProperty
    {
        get
        {
            return _MaterialHeroProperty;
        }
        set
        {
            _MaterialHeroProperty = value;
        }
    }
    
    public virtual ModelCollection<MaterialViewModel> Rainbows
    {
        get
        {
            return _Rainbows;
        }
        set
        {
            _Rainbows = value;
        }
    }
    
    /// <summary>
    /// Goes through RainbowPriceProperty.Value, so it throws NullReferenceException until Bind has
    /// created the wrapper.
    /// </summary>
    public virtual MaterialViewModel RainbowPrice
    {
        get
        {
            return this.RainbowPriceProperty.Value;
        }
        set
        {
            this.RainbowPriceProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel MaterialHeroView
    {
        get
        {
            return this.MaterialHeroViewProperty.Value;
        }
        set
        {
            this.MaterialHeroViewProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel MaterialHero
    {
        get
        {
            return this.MaterialHeroProperty.Value;
        }
        set
        {
            this.MaterialHeroProperty.Value = value;
        }
    }
    
    public virtual Signal<OnHeroExpandEquipCommand> OnHeroExpandEquip
    {
        get
        {
            return _OnHeroExpandEquip;
        }
        set
        {
            _OnHeroExpandEquip = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Only the signal goes through its virtual setter; the three wrappers and the collection
        // are written straight to their fields.
        this.OnHeroExpandEquip = new Signal<OnHeroExpandEquipCommand>(this);
        this._RainbowPriceProperty = new P<MaterialViewModel>(this, "RainbowPrice");
        this._MaterialHeroViewProperty = new P<HeroIconViewModel>(this, "MaterialHeroView");
        this._MaterialHeroProperty = new P<HeroIconViewModel>(this, "MaterialHero");
        this._Rainbows = new ModelCollection<MaterialViewModel>(this, "Rainbows");
    }
    
    /// <summary>
    /// Throws NullReferenceException if called before Bind, because OnHeroExpandEquip is still null
    /// then.
    /// </summary>
    public virtual void ExecuteOnHeroExpandEquip()
    {
        this.OnHeroExpandEquip.OnNext(new OnHeroExpandEquipCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Registered under the same name as the Signal property, OnHeroExpandEquip.
        list.Add(new ViewModelCommandInfo("OnHeroExpandEquip", this.OnHeroExpandEquip){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // First flag true, as for every wrapper in this document whose value is a view model.
        list.Add(new ViewModelPropertyInfo(_RainbowPriceProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaterialHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaterialHeroProperty, true, false, false, false));
        // Collection entries set both of the first two flags; compare the single-value wrappers
        // above, which set only the first.
        list.Add(new ViewModelPropertyInfo(_Rainbows, true, true, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : HeroExpandEquip
/// </summary>
public class HeroExpandEquipViewModel : HeroExpandEquipViewModelBase
{
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroExpandEquipViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroExpandEquipViewModel(string id) : 
            base(id)
    {
    }


    /// <summary>
    /// Plain auto-properties, left out of FillProperties, so they are not among the entries this
    /// view model reports; both stay null until assigned.
    /// </summary>
    public PopupConfirmExpandEquipViewModel PopupConfirmEquip { get; set; }
    public PopupHeroExpandEquipViewModel PopupConfirmHero { get; set; }
}

/// <summary>
/// Two material slots, each kept as a hero wrapper and a separate hero-view wrapper, plus the
/// OnFusion command; no collection.
/// </summary>
public class HeroFusionViewModelBase : StrengthenCommonViewModel
{
    
    private P<HeroIconViewModel> _Material2HeroProperty;
    
    private P<HeroIconViewModel> _Material1HeroViewProperty;
    
    private P<HeroIconViewModel> _Material1HeroProperty;
    
    private P<HeroIconViewModel> _Material2HeroViewProperty;
    
    private Signal<OnFusionCommand> _OnFusion;
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroFusionViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroFusionViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<HeroIconViewModel> Material2HeroProperty
    {
        get
        {
            return _Material2HeroProperty;
        }
        set
        {
            _Material2HeroProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> Material1HeroViewProperty
    {
        get
        {
            return _Material1HeroViewProperty;
        }
        set
        {
            _Material1HeroViewProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> Material1HeroProperty
    {
        get
        {
            return _Material1HeroProperty;
        }
        set
        {
            _Material1HeroProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> Material2HeroViewProperty
    {
        get
        {
            return _Material2HeroViewProperty;
        }
        set
        {
            _Material2HeroViewProperty = value;
        }
    }
    
    public virtual HeroIconViewModel Material2Hero
    {
        get
        {
            return this.Material2HeroProperty.Value;
        }
        set
        {
            this.Material2HeroProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel Material1HeroView
    {
        get
        {
            return this.Material1HeroViewProperty.Value;
        }
        set
        {
            this.Material1HeroViewProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel Material1Hero
    {
        get
        {
            return this.Material1HeroProperty.Value;
        }
        set
        {
            this.Material1HeroProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel Material2HeroView
    {
        get
        {
            return this.Material2HeroViewProperty.Value;
        }
        set
        {
            this.Material2HeroViewProperty.Value = value;
        }
    }
    
    public virtual Signal<OnFusionCommand> OnFusion
    {
        get
        {
            return _OnFusion;
        }
        set
        {
            _OnFusion = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Bind creates the four wrappers in the same order FillProperties lists them: slot 2 hero,
        // slot 1 view, slot 1 hero, slot 2 view.
        this.OnFusion = new Signal<OnFusionCommand>(this);
        this._Material2HeroProperty = new P<HeroIconViewModel>(this, "Material2Hero");
        this._Material1HeroViewProperty = new P<HeroIconViewModel>(this, "Material1HeroView");
        this._Material1HeroProperty = new P<HeroIconViewModel>(this, "Material1Hero");
        this._Material2HeroViewProperty = new P<HeroIconViewModel>(this, "Material2HeroView");
    }
    
    public virtual void ExecuteOnFusion()
    {
        // OnFusionCommand is declared without members, so the command itself holds no material
        // data.
        this.OnFusion.OnNext(new OnFusionCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnFusion", this.OnFusion){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_Material2HeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Material1HeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Material1HeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Material2HeroViewProperty, true, false, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : HeroFusion
/// </summary>
public class HeroFusionViewModel : HeroFusionViewModelBase
{
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroFusionViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroFusionViewModel(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Like the popup properties on HeroExpandEquipViewModel, these are plain auto-properties
    /// outside the reported property list and null until assigned.
    /// </summary>
    public PopupCheckHeroEquipViewModel PopupCheckEquip { get; set; }
    public PopupConfirmFusionViewModel PopupConfirm { get; set; }
}

/// <summary>
/// Holds a list of material heroes and two parameterless commands; no single-value wrappers.
/// </summary>
public class HeroLevelUpViewModelBase : StrengthenCommonViewModel
{
    
    /// <summary>
    /// Null until Bind, and replaced with a new collection on every Bind call.
    /// </summary>
    private ModelCollection<HeroIconViewModel> _MaterialList;
    
    private Signal<OnShowLevelUpResultCommand> _OnShowLevelUpResult;
    
    private Signal<OnLevelUpCommand> _OnLevelUp;
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroLevelUpViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroLevelUpViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual ModelCollection<HeroIconViewModel> MaterialList
    {
        get
        {
            return _MaterialList;
        }
        set
        {
            _MaterialList = value;
        }
    }
    
    public virtual Signal<OnShowLevelUpResultCommand> OnShowLevelUpResult
    {
        get
        {
            return _OnShowLevelUpResult;
        }
        set
        {
            _OnShowLevelUpResult = value;
        }
    }
    
    public virtual Signal<OnLevelUpCommand> OnLevelUp
    {
        get
        {
            return _OnLevelUp;
        }
        set
        {
            _OnLevelUp = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.OnShowLevelUpResult = new Signal<OnShowLevelUpResultCommand>(this);
        // Two signals created independently; each Execute method below raises only its own.
        this.OnLevelUp = new Signal<OnLevelUpCommand>(this);
        this._MaterialList = new ModelCollection<HeroIconViewModel>(this, "MaterialList");
    }
    
    /// <summary>
    /// Each Execute method here only raises its own signal; neither changes MaterialList.
    /// </summary>
    public virtual void ExecuteOnShowLevelUpResult()
    {
        this.OnShowLevelUpResult.OnNext(new OnShowLevelUpResultCommand());
    }
    
    public virtual void ExecuteOnLevelUp()
    {
        this.OnLevelUp.OnNext(new OnLevelUpCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Both commands are listed in the same order Bind creates them, OnShowLevelUpResult first.
        list.Add(new ViewModelCommandInfo("OnShowLevelUpResult", this.OnShowLevelUpResult){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnLevelUp", this.OnLevelUp){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The only property entry this class adds; everything else comes from base.FillProperties.
        list.Add(new ViewModelPropertyInfo(_MaterialList, true, true, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : HeroLevelUp
/// </summary>
public class HeroLevelUpViewModel : HeroLevelUpViewModelBase
{
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroLevelUpViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroLevelUpViewModel(string id) : 
            base(id)
    {
        
    }
    
    /// <summary>
    /// Starts as a new instance, so it is non-null until something assigns null, while
    /// ResultAfterLevelUp below starts null and has to be set before it is read.
    /// </summary>
    public LevelUpBLResult LevelUpBlResult = new LevelUpBLResult();
    public LevelUpBLResult ResultAfterLevelUp;
    /// <summary>
    /// The explicit false here and on IsConfirmed equals the bool default; IsBigSuccess, with no
    /// initializer, starts false too. None of these fields is listed in FillProperties.
    /// </summary>
    public bool IsClearLastResult = false;
    public bool IsBigSuccess;
    public bool IsConfirmed = false;

    
}

/// <summary>
/// Same material-hero wrapper pair as the expand-equip model, with a MaterialViewModel list instead
/// of a single MaterialViewModel wrapper, and a single OnOverLimit command.
/// </summary>
public class HeroOverLimitNewViewModelBase : StrengthenCommonViewModel
{
    
    private P<HeroIconViewModel> _MaterialHeroViewProperty;
    
    private P<HeroIconViewModel> _MaterialHeroProperty;
    
    /// <summary>
    /// Built anew on each Bind; registered as a collection, so both of the first two flags are set.
    /// </summary>
    private ModelCollection<MaterialViewModel> _HolyWaterList;
    
    private Signal<OnOverLimitCommand> _OnOverLimit;
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroOverLimitNewViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroOverLimitNewViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<HeroIconViewModel> MaterialHeroViewProperty
    {
        get
        {
            return _MaterialHeroViewProperty;
        }
        set
        {
            _MaterialHeroViewProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> MaterialHeroProperty
    {
        get
        {
            return _MaterialHeroProperty;
        }
        set
        {
            _MaterialHeroProperty = value;
        }
    }
    
    public virtual ModelCollection<MaterialViewModel> HolyWaterList
    {
        get
        {
            return _HolyWaterList;
        }
        set
        {
            _HolyWaterList = value;
        }
    }
    
    public virtual HeroIconViewModel MaterialHeroView
    {
        get
        {
            return this.MaterialHeroViewProperty.Value;
        }
        set
        {
            this.MaterialHeroViewProperty.Value = value;
        }
    }
    
    public virtual HeroIconViewModel MaterialHero
    {
        get
        {
            return this.MaterialHeroProperty.Value;
        }
        set
        {
            this.MaterialHeroProperty.Value = value;
        }
    }
    
    public virtual Signal<OnOverLimitCommand> OnOverLimit
    {
        get
        {
            return _OnOverLimit;
        }
        set
        {
            _OnOverLimit = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.OnOverLimit = new Signal<OnOverLimitCommand>(this);
        this._MaterialHeroViewProperty = new P<HeroIconViewModel>(this, "MaterialHeroView");
        this._MaterialHeroProperty = new P<HeroIconViewModel>(this, "MaterialHero");
        this._HolyWaterList = new ModelCollection<MaterialViewModel>(this, "HolyWaterList");
    }
    
    /// <summary>
    /// Raises OnOverLimit with an empty command; the material wrappers and HolyWaterList stay
    /// untouched.
    /// </summary>
    public virtual void ExecuteOnOverLimit()
    {
        this.OnOverLimit.OnNext(new OnOverLimitCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnOverLimit", this.OnOverLimit){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MaterialHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MaterialHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HolyWaterList, true, true, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : HeroOverLimitNew
/// </summary>
public class HeroOverLimitNewViewModel : HeroOverLimitNewViewModelBase
{
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroOverLimitNewViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroOverLimitNewViewModel(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Auto-property defaulting to false; not part of the reported properties.
    /// </summary>
    public bool SkipCheckNoHero { get; set; }
}

/// <summary>
/// Has no single-value wrappers: just a MaterialViewModel list and three independent parameterless
/// commands.
/// </summary>
public class HeroRankUpNewViewModelBase : StrengthenCommonViewModel
{
    
    private ModelCollection<MaterialViewModel> _HolyWaterList;
    
    private Signal<OnRankUpInfoCommand> _OnRankUpInfo;
    
    private Signal<OnRankUpCommand> _OnRankUp;
    
    private Signal<OnInitHolyWaterCommand> _OnInitHolyWater;
    /// <summary>
    /// Initialize a new instance of the <see cref="HeroRankUpNewViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroRankUpNewViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual ModelCollection<MaterialViewModel> HolyWaterList
    {
        get
        {
            return _HolyWaterList;
        }
        set
        {
            _HolyWaterList = value;
        }
    }
    
    public virtual Signal<OnRankUpInfoCommand> OnRankUpInfo
    {
        get
        {
            return _OnRankUpInfo;
        }
        set
        {
            _OnRankUpInfo = value;
        }
    }
    
    public virtual Signal<OnRankUpCommand> OnRankUp
    {
        get
        {
            return _OnRankUp;
        }
        set
        {
            _OnRankUp = value;
        }
    }
    
    public virtual Signal<OnInitHolyWaterCommand> OnInitHolyWater
    {
        get
        {
            return _OnInitHolyWater;
        }
        set
        {
            _OnInitHolyWater = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this.OnRankUpInfo = new Signal<OnRankUpInfoCommand>(this);
        this.OnRankUp = new Signal<OnRankUpCommand>(this);
        // Each of the three signals is created on Bind; after a repeat Bind, only the new
        // instances receive what the Execute methods send.
        this.OnInitHolyWater = new Signal<OnInitHolyWaterCommand>(this);
        this._HolyWaterList = new ModelCollection<MaterialViewModel>(this, "HolyWaterList");
    }
    
    public virtual void ExecuteOnRankUpInfo()
    {
        this.OnRankUpInfo.OnNext(new OnRankUpInfoCommand());
    }
    
    public virtual void ExecuteOnRankUp()
    {
        this.OnRankUp.OnNext(new OnRankUpCommand());
    }
    
    public virtual void ExecuteOnInitHolyWater()
    {
        // Only raises the command; it does not touch HolyWaterList.
        this.OnInitHolyWater.OnNext(new OnInitHolyWaterCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnRankUpInfo", this.OnRankUpInfo){ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnRankUp", this.OnRankUp){ParameterType = typeof(void)});
        // Three entries, appended in the order the signals are created.
        list.Add(new ViewModelCommandInfo("OnInitHolyWater", this.OnInitHolyWater){ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HolyWaterList, true, true, false, false));
    }
}
/// <summary>
/// uFrame ViewModel : HeroRankUpNew
/// </summary>
public class HeroRankUpNewViewModel : HeroRankUpNewViewModelBase
{
    /// <summary>
    /// Public field rather than auto-property, null until assigned and not reported by
    /// FillProperties.
    /// </summary>
    public PopupConfirmRankUpViewModel PopupConfirm;

    /// <summary>
    /// Initialize a new instance of the <see cref="HeroRankUpNewViewModel"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public HeroRankUpNewViewModel(string id) : 
            base(id)
    {
    }
}

/// <summary>
/// Builds on PopupConfirmOverLimitViewModel, adding a string, two bool flags and one EquipViewModel
/// list per hero; it declares no commands of its own.
/// </summary>
public class PopupCheckHeroEquipViewModelBase : PopupConfirmOverLimitViewModel
{
    
    private P<string> _MsgProperty;
    
    /// <summary>
    /// IsShowEquipPanel and IsShowTextPanel are independent wrappers; nothing here keeps them from
    /// both being true or both false.
    /// </summary>
    private P<bool> _IsShowEquipPanelProperty;
    
    private P<bool> _IsShowTextPanelProperty;
    
    /// <summary>
    /// Hero1Equip and Hero2Equip are separate collections; code here moves nothing between them.
    /// </summary>
    private ModelCollection<EquipViewModel> _Hero1Equip;
    
    private ModelCollection<EquipViewModel> _Hero2Equip;
    /// <summary>
    /// Initialize a new instance of the <see cref="PopupCheckHeroEquipViewModelBase"/> class.
    /// </summary>
    /// <param name="id">The ID of this ViewModel.</param>
    public PopupCheckHeroEquipViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<string> MsgProperty
    {
        get
        {
            return _MsgProperty;
        }
        set
        {
            _MsgProperty = value;
        }
    }
    
    public virtual P<bool> IsShowEquipPanelProperty
    {
        get
        {
            return _IsShowEquipPanelProperty;
        }
        set
        {
            _IsShowEquipPanelProperty = value;
        }
    }
    
    public virtual P<bool> IsShowTextPanelProperty
    {
        get
        {
            return _IsShowTextPanelProperty;
        }
        set
        {
            _IsShowTextPanelProperty = value;
        }
    }
    
    public virtual ModelCollection<EquipViewModel> Hero1Equip
    {
        get
        {
            return _Hero1Equip;
        }
        set
        {
            _Hero1Equip = value;
        }
    }
    
    public virtual ModelCollection<EquipViewModel> Hero2Equip
    {
        get
        {
            return _Hero2Equip;
        }
        set
        {
            _Hero2Equip = value;
        }
    }
    
    /// <summary>
    /// Reads through MsgProperty.Value, so a Msg read before Bind throws NullReferenceException.
    /// </summary>
    public virtual string Msg
    {
        get
        {
            return this.MsgProperty.Value;
        }
        set
        {
            this.MsgProperty.Value = value;
        }
    }
    
    public virtual bool IsShowEquipPanel
    {
        get
        {
            return this.IsShowEquipPanelProperty.Value;
        }
        set
        {
            this.IsShowEquipPanelProperty.Value = value;
        }
    }
    
    public virtual bool IsShowTextPanel
    {
        get
        {
            return this.IsShowTextPanelProperty.Value;
        }
        set
        {
            this.IsShowTextPanelProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        // Unlike the other Base classes, no Signal is created here, since this class declares
        // none.
        this._MsgProperty = new P<string>(this, "Msg");
        this._IsShowEquipPanelProperty = new P<bool>(this, "IsShowEquipPanel");
        this._IsShowTextPanelProperty = new P<bool>(this, "IsShowTextPanel");
        this._Hero1Equip = new ModelCollection<EquipViewModel>(this, "Hero1Equip");
        this._Hero2Equip = new ModelCollection<EquipViewModel>(this, "Hero2Equip");
    }
    
    /// <summary>
    /// Adds nothing, so this popup reports exactly the commands its base class lists.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_MsgProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsShowEquipPanelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsShowTextPanelProperty, false, false, false, false));
        // The two equipment lists follow the three single-value entries and are flagged like every
        // other collection here.
        list.Add(new ViewModelPropertyInfo(_Hero1Equip, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_Hero2Equip, true, true, false, false));
    }
}
