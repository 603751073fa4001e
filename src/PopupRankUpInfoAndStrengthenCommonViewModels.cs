/*
 * Backs two hero popups with view models. One shows a hero in base, left, right and center slots
 * with two material lists. The other shows a price next to an old and a new hero animation, with
 * confirm and cancel. Each Base class keeps its property objects and signals in private fields
 * that stay null until Bind creates them, and the public wrappers such as BaseHero or Price read
 * and write through the matching property object's Value. Execute methods push a command object
 * into the matching signal with OnNext, and FillCommands and FillProperties list the same signals
 * and property objects by name, so Bind and both Fill methods must be kept in step when a member
 * is added.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Holds four hero animation slots, two material collections and four command signals for the
/// rank-up popup; every member is a private field plus a virtual wrapper, created in Bind and
/// registered in FillCommands or FillProperties.
/// </summary>
public class PopupRankUpInfoViewModelBase : ViewModel
{
    /// <summary>
    /// Backing field for the base hero slot; null until Bind runs, so reading or writing BaseHero
    /// earlier throws NullReferenceException.
    /// </summary>
    private P<HeroAnimationViewModel> _BaseHeroProperty;

    private P<HeroAnimationViewModel> _LeftHeroViewProperty;

    private P<HeroAnimationViewModel> _RightHeroViewProperty;

    private P<HeroAnimationViewModel> _CenterHeroViewProperty;

    /// <summary>
    /// Material lists for the two rank steps; Bind creates them with the names MaterialRankup1 and
    /// MaterialRankup2, and FillProperties registers them with the collection flag set.
    /// </summary>
    private ModelCollection<MaterialViewModel> _MaterialRankup1;

    private ModelCollection<MaterialViewModel> _MaterialRankup2;

    /// <summary>
    /// Command signals; each is created in Bind with this view model as owner and fed by the
    /// matching Execute method.
    /// </summary>
    private Signal<OnShowMaterialRequestRank2Command> _OnShowMaterialRequestRank2;

    private Signal<InitPopupCommonCommand> _InitPopupCommon;

    private Signal<OnShowMaterialRequestRank1Command> _OnShowMaterialRequestRank1;

    private Signal<ClosePopupCommonCommand> _ClosePopupCommon;

    /// <summary>
    /// The id goes straight to the base ViewModel; after construction no property object or signal
    /// exists yet, only after Bind.
    /// </summary>
    public PopupRankUpInfoViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Setting this replaces the whole property object, so later writes through BaseHero go to the
    /// new object while anything holding the old one keeps the old one.
    /// </summary>
    public virtual P<HeroAnimationViewModel> BaseHeroProperty
    {
        get
        {
            return this._BaseHeroProperty;
        }
        set
        {
            this._BaseHeroProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> LeftHeroViewProperty
    {
        get
        {
            return this._LeftHeroViewProperty;
        }
        set
        {
            this._LeftHeroViewProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> RightHeroViewProperty
    {
        get
        {
            return this._RightHeroViewProperty;
        }
        set
        {
            this._RightHeroViewProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> CenterHeroViewProperty
    {
        get
        {
            return this._CenterHeroViewProperty;
        }
        set
        {
            this._CenterHeroViewProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes through BaseHeroProperty.Value; while the property object is null, as
    /// before Bind, both directions throw NullReferenceException.
    /// </summary>
    public virtual HeroAnimationViewModel BaseHero
    {
        get
        {
            return this.BaseHeroProperty.Value;
        }
        set
        {
            this.BaseHeroProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel LeftHeroView
    {
        get
        {
            return this.LeftHeroViewProperty.Value;
        }
        set
        {
            this.LeftHeroViewProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel RightHeroView
    {
        get
        {
            return this.RightHeroViewProperty.Value;
        }
        set
        {
            this.RightHeroViewProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel CenterHeroView
    {
        get
        {
            return this.CenterHeroViewProperty.Value;
        }
        set
        {
            this.CenterHeroViewProperty.Value = value;
        }
    }
    
    /// <summary>
    /// The collection itself can be replaced here, but a later Bind overwrites whatever was set
    /// with a new collection.
    /// </summary>
    public virtual ModelCollection<MaterialViewModel> MaterialRankup1
    {
        get
        {
            return this._MaterialRankup1;
        }
        set
        {
            this._MaterialRankup1 = value;
        }
    }
    
    public virtual ModelCollection<MaterialViewModel> MaterialRankup2
    {
        get
        {
            return this._MaterialRankup2;
        }
        set
        {
            this._MaterialRankup2 = value;
        }
    }
    
    public virtual Signal<OnShowMaterialRequestRank2Command> OnShowMaterialRequestRank2
    {
        get
        {
            return this._OnShowMaterialRequestRank2;
        }
        set
        {
            this._OnShowMaterialRequestRank2 = value;
        }
    }
    
    public virtual Signal<InitPopupCommonCommand> InitPopupCommon
    {
        get
        {
            return this._InitPopupCommon;
        }
        set
        {
            this._InitPopupCommon = value;
        }
    }
    
    public virtual Signal<OnShowMaterialRequestRank1Command> OnShowMaterialRequestRank1
    {
        get
        {
            return this._OnShowMaterialRequestRank1;
        }
        set
        {
            this._OnShowMaterialRequestRank1 = value;
        }
    }
    
    public virtual Signal<ClosePopupCommonCommand> ClosePopupCommon
    {
        get
        {
            return this._ClosePopupCommon;
        }
        set
        {
            this._ClosePopupCommon = value;
        }
    }
    
    /// <summary>
    /// Calls base.Bind first, then creates four signals, four hero property objects and two
    /// collections. The name string given to each property object matches its wrapper's name, for
    /// example "BaseHero" for BaseHero, so renaming a wrapper means editing the string here too.
    /// Calling Bind again replaces every instance with a new one.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.OnShowMaterialRequestRank2 = new Signal<OnShowMaterialRequestRank2Command>(this);
        this.InitPopupCommon = new Signal<InitPopupCommonCommand>(this);
        this.OnShowMaterialRequestRank1 = new Signal<OnShowMaterialRequestRank1Command>(this);
        this.ClosePopupCommon = new Signal<ClosePopupCommonCommand>(this);
        this._BaseHeroProperty = new P<HeroAnimationViewModel>(this, "BaseHero");
        this._LeftHeroViewProperty = new P<HeroAnimationViewModel>(this, "LeftHeroView");
        this._RightHeroViewProperty = new P<HeroAnimationViewModel>(this, "RightHeroView");
        this._CenterHeroViewProperty = new P<HeroAnimationViewModel>(this, "CenterHeroView");
        this._MaterialRankup1 = new ModelCollection<MaterialViewModel>(this, "MaterialRankup1");
        this._MaterialRankup2 = new ModelCollection<MaterialViewModel>(this, "MaterialRankup2");
    }
    
    /// <summary>
    /// Takes no argument, so each call creates a new, empty command and sends it; FillCommands
    /// lists this signal with ParameterType void to match.
    /// </summary>
    public virtual void ExecuteOnShowMaterialRequestRank2()
    {
        this.OnShowMaterialRequestRank2.OnNext(new OnShowMaterialRequestRank2Command());
    }
    
    public virtual void ExecuteOnShowMaterialRequestRank1()
    {
        this.OnShowMaterialRequestRank1.OnNext(new OnShowMaterialRequestRank1Command());
    }
    
    /// <summary>
    /// Forwards the caller's command object as it is, null included, since nothing here checks or
    /// copies it.
    /// </summary>
    public virtual void Execute(InitPopupCommonCommand argument)
    {
        this.InitPopupCommon.OnNext(argument);
    }
    
    public virtual void Execute(ClosePopupCommonCommand argument)
    {
        this.ClosePopupCommon.OnNext(argument);
    }
    
    /// <summary>
    /// Registers the four signals by name after the base entries; the parameterless commands get
    /// typeof(void), while InitPopupCommon and ClosePopupCommon carry their own command type
    /// because callers supply the object.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnShowMaterialRequestRank2", this.OnShowMaterialRequestRank2) {ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("InitPopupCommon", this.InitPopupCommon) {ParameterType=typeof(InitPopupCommonCommand)});
        list.Add(new ViewModelCommandInfo("OnShowMaterialRequestRank1", this.OnShowMaterialRequestRank1) {ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("ClosePopupCommon", this.ClosePopupCommon) {ParameterType=typeof(ClosePopupCommonCommand)});
    }
    
    /// <summary>
    /// Registers the six property objects after the base entries. The four hero slots share one
    /// flag pattern, first flag true and the rest false, while the two material collections also
    /// set the second flag; a new collection member should copy the collection pattern.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._BaseHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LeftHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RightHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._CenterHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._MaterialRankup1, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(this._MaterialRankup2, true, true, false, false));
    }
}

/// <summary>
/// Concrete rank-up popup view model; it adds nothing to its base, so all of its behaviour comes
/// from PopupRankUpInfoViewModelBase.
/// </summary>
public class PopupRankUpInfoViewModel : PopupRankUpInfoViewModelBase
{
    public PopupRankUpInfoViewModel(string id) : 
            base(id)
    {
    }
}

/// <summary>
/// Backs the strengthen confirmation popup: a decimal price, the hero animation before and after,
/// and five command signals for confirm, cancel, init and loading each animation.
/// </summary>
public class PopupStrengthenCommonViewModelBase : ViewModel
{
    /// <summary>
    /// Price uses decimal, so values such as 0.1 are held exactly; like the other fields, it stays
    /// null until Bind.
    /// </summary>
    private P<decimal> _PriceProperty;
    
    private P<HeroAnimationViewModel> _OldHeroAnimProperty;
    
    private P<HeroAnimationViewModel> _NewHeroAnimProperty;
    
    private Signal<OnConfirmYesCommand> _OnConfirmYes;
    
    private Signal<OnConfirmNoCommand> _OnConfirmNo;
    
    private Signal<InitPopupModelCommand> _InitPopupModel;
    
    private Signal<OnPopupLoadBaseAnimCommand> _OnPopupLoadBaseAnim;
    
    private Signal<OnPopupLoadNewAnimCommand> _OnPopupLoadNewAnim;
    
    public PopupStrengthenCommonViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<decimal> PriceProperty
    {
        get
        {
            return this._PriceProperty;
        }
        set
        {
            this._PriceProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> OldHeroAnimProperty
    {
        get
        {
            return this._OldHeroAnimProperty;
        }
        set
        {
            this._OldHeroAnimProperty = value;
        }
    }
    
    public virtual P<HeroAnimationViewModel> NewHeroAnimProperty
    {
        get
        {
            return this._NewHeroAnimProperty;
        }
        set
        {
            this._NewHeroAnimProperty = value;
        }
    }
    
    /// <summary>
    /// Although decimal is a value type, reading Price before Bind does not give zero: it throws
    /// NullReferenceException because PriceProperty is still null.
    /// </summary>
    public virtual decimal Price
    {
        get
        {
            return this.PriceProperty.Value;
        }
        set
        {
            this.PriceProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel OldHeroAnim
    {
        get
        {
            return this.OldHeroAnimProperty.Value;
        }
        set
        {
            this.OldHeroAnimProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel NewHeroAnim
    {
        get
        {
            return this.NewHeroAnimProperty.Value;
        }
        set
        {
            this.NewHeroAnimProperty.Value = value;
        }
    }
    
    public virtual Signal<OnConfirmYesCommand> OnConfirmYes
    {
        get
        {
            return this._OnConfirmYes;
        }
        set
        {
            this._OnConfirmYes = value;
        }
    }
    
    public virtual Signal<OnConfirmNoCommand> OnConfirmNo
    {
        get
        {
            return this._OnConfirmNo;
        }
        set
        {
            this._OnConfirmNo = value;
        }
    }
    
    public virtual Signal<InitPopupModelCommand> InitPopupModel
    {
        get
        {
            return this._InitPopupModel;
        }
        set
        {
            this._InitPopupModel = value;
        }
    }
    
    public virtual Signal<OnPopupLoadBaseAnimCommand> OnPopupLoadBaseAnim
    {
        get
        {
            return this._OnPopupLoadBaseAnim;
        }
        set
        {
            this._OnPopupLoadBaseAnim = value;
        }
    }
    
    public virtual Signal<OnPopupLoadNewAnimCommand> OnPopupLoadNewAnim
    {
        get
        {
            return this._OnPopupLoadNewAnim;
        }
        set
        {
            this._OnPopupLoadNewAnim = value;
        }
    }
    
    /// <summary>
    /// Same order as the rank-up popup: base.Bind, then the signals, then property objects named
    /// "Price", "OldHeroAnim" and "NewHeroAnim" to match their wrappers.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.OnConfirmYes = new Signal<OnConfirmYesCommand>(this);
        this.OnConfirmNo = new Signal<OnConfirmNoCommand>(this);
        this.InitPopupModel = new Signal<InitPopupModelCommand>(this);
        this.OnPopupLoadBaseAnim = new Signal<OnPopupLoadBaseAnimCommand>(this);
        this.OnPopupLoadNewAnim = new Signal<OnPopupLoadNewAnimCommand>(this);
        this._PriceProperty = new P<decimal>(this, "Price");
        this._OldHeroAnimProperty = new P<HeroAnimationViewModel>(this, "OldHeroAnim");
        this._NewHeroAnimProperty = new P<HeroAnimationViewModel>(this, "NewHeroAnim");
    }
    
    public virtual void ExecuteOnConfirmYes()
    {
        this.OnConfirmYes.OnNext(new OnConfirmYesCommand());
    }
    
    public virtual void ExecuteOnConfirmNo()
    {
        this.OnConfirmNo.OnNext(new OnConfirmNoCommand());
    }
    
    /// <summary>
    /// Unlike InitPopupCommon on the rank-up popup, this takes no input, so a new command is
    /// created for each call.
    /// </summary>
    public virtual void ExecuteInitPopupModel()
    {
        this.InitPopupModel.OnNext(new InitPopupModelCommand());
    }
    
    /// <summary>
    /// Wraps the given hero animation in a new command's Argument and sends it; a null argument is
    /// passed on as null.
    /// </summary>
    public virtual void ExecuteOnPopupLoadBaseAnim(HeroAnimationViewModel argument)
    {
        this.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {Argument = argument});
    }
    
    public virtual void ExecuteOnPopupLoadNewAnim(HeroAnimationViewModel argument)
    {
        this.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {Argument = argument});
    }
    
    /// <summary>
    /// Both animation-load commands are registered with ParameterType HeroAnimationViewModel, the
    /// argument their Execute methods take, rather than their command type.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnConfirmYes", this.OnConfirmYes) {ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("OnConfirmNo", this.OnConfirmNo) {ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("InitPopupModel", this.InitPopupModel) {ParameterType=typeof(void)});
        list.Add(new ViewModelCommandInfo("OnPopupLoadBaseAnim", this.OnPopupLoadBaseAnim) {ParameterType=typeof(HeroAnimationViewModel)});
        list.Add(new ViewModelCommandInfo("OnPopupLoadNewAnim", this.OnPopupLoadNewAnim) {ParameterType=typeof(HeroAnimationViewModel)});
    }
    
    /// <summary>
    /// Price is registered with all four flags false, while the two hero animation properties set
    /// the first flag, like the hero slots of the rank-up popup.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._OldHeroAnimProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NewHeroAnimProperty, true, false, false, false));
    }
}

/// <summary>
/// Concrete strengthen popup; adds two public fields that have no initializer, so both are null
/// until a caller assigns them.
/// </summary>
public class PopupStrengthenCommonViewModel : PopupStrengthenCommonViewModelBase
{
    public object[] ObjParam;
    /// <summary>
    /// Takes an object array, the same type as ObjParam; invoking it while still null throws
    /// NullReferenceException.
    /// </summary>
    public System.Action<object[]> OnConfirmCallBack;
    public PopupStrengthenCommonViewModel(string id) : 
            base(id)
    {
    }
}
