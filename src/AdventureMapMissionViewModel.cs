/*
 * Holds the observable state of one mission marker on the adventure map and the two commands it
 * can raise. The base class keeps nineteen P<T> property objects and two Signal objects, and Bind
 * creates all of them. Each P object has a plain typed accessor that reads and writes its Value,
 * and each signal has an Execute method that pushes a new command through it. FillCommands and
 * FillProperties then describe those signals and properties by name and type. The derived class
 * adds ordinary fields that sit outside this observable state, so writing them changes no P
 * object.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;
/// <summary>
/// Base class that holds the observable members. Use it in this order: construct, call Bind, then
/// read or write anything, because every P and Signal backing field below stays null until Bind
/// assigns it.
/// </summary>
public class AdventureMapMissionViewModelBase : uFrame.MVVM.ViewModels.ViewModel
{
    
    /// <summary>
    /// Backing field for the BadgeReward property object. Like every P and Signal field in this
    /// class, it is null from construction until Bind runs, so a typed accessor that reaches
    /// through it throws a NullReferenceException if used earlier.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<long> _BadgeRewardProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroTurnDirection> _HeroTurnDirectionProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsEquipTypeProperty;
    
    /// <summary>
    /// Holds another view model rather than a scalar value, as _BossAnimationProperty does. These
    /// two are the only properties that FillProperties registers with the first flag set.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> _HeroAnimationProperty;
    
    private uFrame.MVVM.ViewModels.P<AdventureMapMissionBossType> _MissionTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> _BossAnimationProperty;
    
    private uFrame.MVVM.ViewModels.P<MissionStatus> _StatusProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsBossTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _StarsProperty;
    
    private uFrame.MVVM.ViewModels.P<UnityEngine.Vector3> _PositionProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _ChapterIdProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _IndexProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _MissionIdProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsOpenProperty;
    
    private uFrame.MVVM.ViewModels.P<bool> _IsCurrentPositionProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _DescriptionProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _RequireStaminaProperty;
    
    private uFrame.MVVM.ViewModels.P<long> _BossIdProperty;
    
    /// <summary>
    /// The signal fields carry the commands this view model raises. ExecuteLoadMissionData and
    /// ExecuteOnClickMission push through them, so Bind must create them before either method is
    /// called.
    /// </summary>
    private uFrame.MVVM.ViewModels.Signal<LoadMissionDataCommand> _LoadMissionData;
    
    private uFrame.MVVM.ViewModels.Signal<OnClickMissionCommand> _OnClickMission;
    
    /// <summary>
    /// Only passes the id to the base ViewModel. No property or signal object exists until Bind
    /// runs.
    /// </summary>
    public AdventureMapMissionViewModelBase(string id) : 
            base(id)
    {
    }
    
    /// <summary>
    /// Exposes the property object itself so callers can subscribe or bind to it. The setter
    /// replaces the whole object, and anything already holding the old object keeps using that one.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<long> BadgeRewardProperty
    {
        get
        {
            return this._BadgeRewardProperty;
        }
        set
        {
            this._BadgeRewardProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroTurnDirection> HeroTurnDirectionProperty
    {
        get
        {
            return this._HeroTurnDirectionProperty;
        }
        set
        {
            this._HeroTurnDirectionProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsEquipTypeProperty
    {
        get
        {
            return this._IsEquipTypeProperty;
        }
        set
        {
            this._IsEquipTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> HeroAnimationProperty
    {
        get
        {
            return this._HeroAnimationProperty;
        }
        set
        {
            this._HeroAnimationProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<AdventureMapMissionBossType> MissionTypeProperty
    {
        get
        {
            return this._MissionTypeProperty;
        }
        set
        {
            this._MissionTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroAnimationViewModel> BossAnimationProperty
    {
        get
        {
            return this._BossAnimationProperty;
        }
        set
        {
            this._BossAnimationProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<MissionStatus> StatusProperty
    {
        get
        {
            return this._StatusProperty;
        }
        set
        {
            this._StatusProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsBossTypeProperty
    {
        get
        {
            return this._IsBossTypeProperty;
        }
        set
        {
            this._IsBossTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> StarsProperty
    {
        get
        {
            return this._StarsProperty;
        }
        set
        {
            this._StarsProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Vector3> PositionProperty
    {
        get
        {
            return this._PositionProperty;
        }
        set
        {
            this._PositionProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> ChapterIdProperty
    {
        get
        {
            return this._ChapterIdProperty;
        }
        set
        {
            this._ChapterIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> IndexProperty
    {
        get
        {
            return this._IndexProperty;
        }
        set
        {
            this._IndexProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> MissionIdProperty
    {
        get
        {
            return this._MissionIdProperty;
        }
        set
        {
            this._MissionIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsOpenProperty
    {
        get
        {
            return this._IsOpenProperty;
        }
        set
        {
            this._IsOpenProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsCurrentPositionProperty
    {
        get
        {
            return this._IsCurrentPositionProperty;
        }
        set
        {
            this._IsCurrentPositionProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
    {
        get
        {
            return this._NameProperty;
        }
        set
        {
            this._NameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> DescriptionProperty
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
    
    public virtual uFrame.MVVM.ViewModels.P<int> RequireStaminaProperty
    {
        get
        {
            return this._RequireStaminaProperty;
        }
        set
        {
            this._RequireStaminaProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<long> BossIdProperty
    {
        get
        {
            return this._BossIdProperty;
        }
        set
        {
            this._BossIdProperty = value;
        }
    }
    
    /// <summary>
    /// Typed shortcut to the property object's Value. Reading returns the current value. Writing
    /// goes through the P object, so it is published the same way as a direct write to
    /// BadgeRewardProperty.Value. Every plain accessor below follows this pattern.
    /// </summary>
    public virtual long BadgeReward
    {
        get
        {
            return this.BadgeRewardProperty.Value;
        }
        set
        {
            this.BadgeRewardProperty.Value = value;
        }
    }
    
    public virtual HeroTurnDirection HeroTurnDirection
    {
        get
        {
            return this.HeroTurnDirectionProperty.Value;
        }
        set
        {
            this.HeroTurnDirectionProperty.Value = value;
        }
    }
    
    public virtual bool IsEquipType
    {
        get
        {
            return this.IsEquipTypeProperty.Value;
        }
        set
        {
            this.IsEquipTypeProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel HeroAnimation
    {
        get
        {
            return this.HeroAnimationProperty.Value;
        }
        set
        {
            this.HeroAnimationProperty.Value = value;
        }
    }
    
    /// <summary>
    /// MissionType and IsBossType are independent properties, and setting one does not update the
    /// other here. If the two should agree, both must be set.
    /// </summary>
    public virtual AdventureMapMissionBossType MissionType
    {
        get
        {
            return this.MissionTypeProperty.Value;
        }
        set
        {
            this.MissionTypeProperty.Value = value;
        }
    }
    
    public virtual HeroAnimationViewModel BossAnimation
    {
        get
        {
            return this.BossAnimationProperty.Value;
        }
        set
        {
            this.BossAnimationProperty.Value = value;
        }
    }
    
    public virtual MissionStatus Status
    {
        get
        {
            return this.StatusProperty.Value;
        }
        set
        {
            this.StatusProperty.Value = value;
        }
    }
    
    public virtual bool IsBossType
    {
        get
        {
            return this.IsBossTypeProperty.Value;
        }
        set
        {
            this.IsBossTypeProperty.Value = value;
        }
    }
    
    public virtual int Stars
    {
        get
        {
            return this.StarsProperty.Value;
        }
        set
        {
            this.StarsProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Position is an observable Vector3. The derived class keeps a separate Vector2
    /// MissionPosition field that is not linked to it, so setting one leaves the other unchanged.
    /// </summary>
    public virtual UnityEngine.Vector3 Position
    {
        get
        {
            return this.PositionProperty.Value;
        }
        set
        {
            this.PositionProperty.Value = value;
        }
    }
    
    /// <summary>
    /// ChapterId is an observable long. The derived ChapterNo is a separate plain int, and neither
    /// is set from the other in this class.
    /// </summary>
    public virtual long ChapterId
    {
        get
        {
            return this.ChapterIdProperty.Value;
        }
        set
        {
            this.ChapterIdProperty.Value = value;
        }
    }
    
    public virtual int Index
    {
        get
        {
            return this.IndexProperty.Value;
        }
        set
        {
            this.IndexProperty.Value = value;
        }
    }
    
    /// <summary>
    /// MissionId is observable here. MissionShowUpViewModel keeps its own MissionId as a plain
    /// auto-property, and nothing here links the two.
    /// </summary>
    public virtual long MissionId
    {
        get
        {
            return this.MissionIdProperty.Value;
        }
        set
        {
            this.MissionIdProperty.Value = value;
        }
    }
    
    public virtual bool IsOpen
    {
        get
        {
            return this.IsOpenProperty.Value;
        }
        set
        {
            this.IsOpenProperty.Value = value;
        }
    }
    
    public virtual bool IsCurrentPosition
    {
        get
        {
            return this.IsCurrentPositionProperty.Value;
        }
        set
        {
            this.IsCurrentPositionProperty.Value = value;
        }
    }
    
    public virtual string Name
    {
        get
        {
            return this.NameProperty.Value;
        }
        set
        {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual string Description
    {
        get
        {
            return this.DescriptionProperty.Value;
        }
        set
        {
            this.DescriptionProperty.Value = value;
        }
    }
    
    public virtual int RequireStamina
    {
        get
        {
            return this.RequireStaminaProperty.Value;
        }
        set
        {
            this.RequireStaminaProperty.Value = value;
        }
    }
    
    public virtual long BossId
    {
        get
        {
            return this.BossIdProperty.Value;
        }
        set
        {
            this.BossIdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Exposes the signal to subscribers. ExecuteLoadMissionData pushes through whatever object
    /// this property currently holds, so replacing it through the setter redirects every later
    /// execution.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.Signal<LoadMissionDataCommand> LoadMissionData
    {
        get
        {
            return this._LoadMissionData;
        }
        set
        {
            this._LoadMissionData = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OnClickMissionCommand> OnClickMission
    {
        get
        {
            return this._OnClickMission;
        }
        set
        {
            this._OnClickMission = value;
        }
    }
    
    /// <summary>
    /// Creates every signal and property object, after base.Bind has run. Each P gets this view
    /// model as its owner and a name string that matches its plain accessor, for example
    /// _StarsProperty is named "Stars" for the Stars accessor. Calling Bind again replaces every
    /// object, which leaves earlier subscribers attached to the discarded ones.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Signals are built with this view model as their owner. The Execute methods and
        // FillCommands both read these properties, so the signals must exist before either is
        // used.
        this.LoadMissionData = new uFrame.MVVM.ViewModels.Signal<LoadMissionDataCommand>(this);
        this.OnClickMission = new uFrame.MVVM.ViewModels.Signal<OnClickMissionCommand>(this);
        this._BadgeRewardProperty = new uFrame.MVVM.ViewModels.P<long>(this, "BadgeReward");
        this._HeroTurnDirectionProperty = new uFrame.MVVM.ViewModels.P<HeroTurnDirection>(this, "HeroTurnDirection");
        this._IsEquipTypeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsEquipType");
        this._HeroAnimationProperty = new uFrame.MVVM.ViewModels.P<HeroAnimationViewModel>(this, "HeroAnimation");
        this._MissionTypeProperty = new uFrame.MVVM.ViewModels.P<AdventureMapMissionBossType>(this, "MissionType");
        this._BossAnimationProperty = new uFrame.MVVM.ViewModels.P<HeroAnimationViewModel>(this, "BossAnimation");
        this._StatusProperty = new uFrame.MVVM.ViewModels.P<MissionStatus>(this, "Status");
        this._IsBossTypeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsBossType");
        this._StarsProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Stars");
        this._PositionProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Vector3>(this, "Position");
        this._ChapterIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "ChapterId");
        this._IndexProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Index");
        this._MissionIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "MissionId");
        this._IsOpenProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsOpen");
        this._IsCurrentPositionProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsCurrentPosition");
        this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        this._DescriptionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Description");
        this._RequireStaminaProperty = new uFrame.MVVM.ViewModels.P<int>(this, "RequireStamina");
        this._BossIdProperty = new uFrame.MVVM.ViewModels.P<long>(this, "BossId");
    }
    
    /// <summary>
    /// Pushes a new, empty LoadMissionDataCommand through the signal. The command carries no data,
    /// which matches the typeof(void) parameter type registered in FillCommands.
    /// </summary>
    public virtual void ExecuteLoadMissionData()
    {
        LoadMissionData.OnNext(new LoadMissionDataCommand());
    }
    
    /// <summary>
    /// Follows the same pattern for clicks. Each call creates a fresh OnClickMissionCommand, so two
    /// clicks push two separate command objects.
    /// </summary>
    public virtual void ExecuteOnClickMission()
    {
        OnClickMission.OnNext(new OnClickMissionCommand());
    }
    
    /// <summary>
    /// Registers both signals by name after the base class's entries. The name strings match the
    /// signal properties, and ParameterType typeof(void) records that neither Execute method takes
    /// an argument.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("LoadMissionData", LoadMissionData) {
                    ParameterType = typeof(void)});
        list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("OnClickMission", OnClickMission) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Adds the nineteen properties after any from the base class, in the same order Bind creates
    /// them. This reads the backing fields directly, so if it ran before Bind it would add null
    /// property objects.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The four flags follow a visible pattern. They are all false for plain values, the first
        // is true only for HeroAnimation and BossAnimation, which hold view models, and the third
        // is true only for Status.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BadgeRewardProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroTurnDirectionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsEquipTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HeroAnimationProperty, true, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MissionTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BossAnimationProperty, true, false, false, false));
        // Status is the only property of type MissionStatus and the only one registered with its
        // third flag true. HeroTurnDirection and MissionType keep that flag false.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StatusProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsBossTypeProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StarsProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ChapterIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_MissionIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsOpenProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsCurrentPositionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RequireStaminaProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BossIdProperty, false, false, false, false));
    }
}
/// <summary>
/// Adds five public fields on top of the observable base. They are ordinary fields, so assigning
/// them goes through no P object and does not publish a change the way the typed accessors do.
/// </summary>
public class AdventureMapMissionViewModel : AdventureMapMissionViewModelBase
{
    /// <summary>
    /// A plain long, separate from BossId and the other observable ids. It is 0 until something
    /// assigns it.
    /// </summary>
    public long MissionEquipId;
    public Vector2 MissionPosition;
    /// <summary>
    /// Starts false and is not changed anywhere in this class.
    /// </summary>
    public bool IsInited;
    public int ChapterNo;
    /// <summary>
    /// A string, unlike the numeric ChapterNo and MissionId. It is null until assigned.
    /// </summary>
    public string MissionNo;
    /// <summary>
    /// Only passes the id to the base. The added fields keep their defaults (0, zero vector, false,
    /// 0, null) until something sets them.
    /// </summary>
    public AdventureMapMissionViewModel(string id) : base(id) { }
    
}
