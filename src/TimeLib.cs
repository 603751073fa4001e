/*
 * Declares the time feature's plumbing: a loader that registers the two time controllers, the
 * command types, two view models that hold observable time values and command signals, and a view
 * base for the current-time view model. Control runs from a view or caller into an Execute method
 * on a view model, which pushes a new command object through that model's signal. Every view model
 * keeps its properties and signals in fields that stay null until Bind creates them, so Bind must
 * run before any wrapper property or Execute method is used.
 */
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using System.Collections.Generic;
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Supplies both time controllers to the container, either injected or created on demand, and
/// registers them during asynchronous loading.
/// </summary>
public class TimeSubSystemLoaderBase : SystemLoader
{
    /// <summary>
    /// Backing fields for the lazy getters below; they hold whatever was injected, or stay null
    /// until the first read.
    /// </summary>
    private TimeManagerController _TimeManagerController;
    private CurrentTimeController _CurrentTimeController;

    [Inject]
    public virtual TimeManagerController TimeManagerController
    {
        // Creates the controller through the container on first read if nothing was injected; the
        // as-cast gives null on a type mismatch, so a later read would try to create it again.
        get
        {
            if (_TimeManagerController == null)
            {
                _TimeManagerController = Container.CreateInstance(typeof(TimeManagerController)) as TimeManagerController;
            }
            return _TimeManagerController;
        }
        // Lets injection replace the instance, including one the getter already created.
        set { _TimeManagerController = value; }
    }

    [Inject]
    public virtual CurrentTimeController CurrentTimeController
    {
        get
        {
            if (_CurrentTimeController == null)
            {
                _CurrentTimeController = Container.CreateInstance(typeof(CurrentTimeController)) as CurrentTimeController;
            }
            return _CurrentTimeController;
        }
        set { _CurrentTimeController = value; }
    }

    /// <summary>
    /// Left empty because registration happens in LoadAsync.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Yields once before and once after registering; the getter reads below create any controller
    /// that was not injected.
    /// </summary>
    public override System.Collections.IEnumerator LoadAsync()
    {
        yield return null;

        // TimeManagerController is registered before CurrentTimeController.
        Container.RegisterController<TimeManagerController>(TimeManagerController);

        Container.RegisterController<CurrentTimeController>(CurrentTimeController);

        yield return null;
    }
}
public class TimeSubSystemLoader : TimeSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
/// <summary>
/// Command types carry no fields of their own; the Execute methods create a new instance for each
/// send.
/// </summary>
public class LoadCurrentTimeCommand : ViewModelCommand
{
}
public class TestUseTimeServerOrDeviceCommand : ViewModelCommand
{
}
public class LoadDataTimeManagerCommand : ViewModelCommand
{
}
public class CloseTImeManagerCommand : ViewModelCommand
{
}
public class RetryCommand
{
}
public class CurrentTimeViewModelBase : ViewModel
{
    /// <summary>
    /// Both fields are null until Bind assigns them.
    /// </summary>
    private P<long> _CurrentTimeProperty;
    private Signal<LoadCurrentTimeCommand> _LoadCurrentTime;

    public CurrentTimeViewModelBase(string id) : base(id)
    {
    }

    public virtual P<long> CurrentTimeProperty
    {
        get { return _CurrentTimeProperty; }
        set { _CurrentTimeProperty = value; }
    }

    /// <summary>
    /// Reads and writes the Value of CurrentTimeProperty, so using it before Bind throws a
    /// NullReferenceException.
    /// </summary>
    public virtual long CurrentTime
    {
        get { return CurrentTimeProperty.Value; }
        set { CurrentTimeProperty.Value = value; }
    }

    public virtual Signal<LoadCurrentTimeCommand> LoadCurrentTime
    {
        get { return _LoadCurrentTime; }
        set { _LoadCurrentTime = value; }
    }

    /// <summary>
    /// Creates the signal and the property, naming the property "CurrentTime" after its wrapper; an
    /// override must call this base version or both stay null.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        LoadCurrentTime = new Signal<LoadCurrentTimeCommand>(this);
        _CurrentTimeProperty = new P<long>(this, "CurrentTime");
    }

    /// <summary>
    /// Sends a command with no Sender set, unlike the view's ExecuteLoadCurrentTime.
    /// </summary>
    public virtual void ExecuteLoadCurrentTime()
    {
        LoadCurrentTime.OnNext(new LoadCurrentTimeCommand());
    }

    /// <summary>
    /// Exposes the LoadCurrentTime signal under that name with no parameter type.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadCurrentTime", LoadCurrentTime) { ParameterType = typeof(void) });
    }

    /// <summary>
    /// Lists the single property, so it must run after Bind or it adds a null entry.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentTimeProperty, false, false, false, false));
    }
}

/// <summary>
/// Adds a Cooldown handle to the generated base; nothing in this file assigns or disposes it.
/// </summary>
public class CurrentTimeViewModel : CurrentTimeViewModelBase
{
    public CurrentTimeViewModel(string id) : base(id)
    {
    }

    public IDisposable Cooldown { get; set; }
}

/// <summary>
/// Holds the values for the time manager screen: six long time values, five StatusTime values, one
/// bool, and three command signals, all created in Bind.
/// </summary>
public class TimeManagerViewModelBase : ViewModel
{
    private P<long> _CurrentTimeProperty;
    private P<long> _CurrentTimeArenaProperty;
    private P<long> _CurrentTimeDailyProperty;
    private P<long> _CurrentTimeCastleRushProperty;
    private P<long> _CurrentTimeGuildWarProperty;
    private P<long> _CurrentTimeSpecialHeroSummonProperty;
    private P<StatusTime> _ArenaStatusProperty;
    private P<StatusTime> _CastleRushStatusProperty;
    private P<StatusTime> _GuildWarStatusProperty;
    private P<StatusTime> _DailyDungeonStatusProperty;
    private P<StatusTime> _SpecialHeroSummonStatusProperty;
    private P<bool> _TestUseTimeServerProperty;
    private Signal<TestUseTimeServerOrDeviceCommand> _TestUseTimeServerOrDevice;
    private Signal<LoadDataTimeManagerCommand> _LoadDataTimeManager;
    private Signal<CloseTImeManagerCommand> _CloseTImeManager;

    public TimeManagerViewModelBase(string id) : base(id)
    {
    }

    public virtual P<long> CurrentTimeProperty
    {
        get { return _CurrentTimeProperty; }
        set { _CurrentTimeProperty = value; }
    }

    public virtual P<long> CurrentTimeArenaProperty
    {
        get { return _CurrentTimeArenaProperty; }
        set { _CurrentTimeArenaProperty = value; }
    }

    public virtual P<long> CurrentTimeDailyProperty
    {
        get { return _CurrentTimeDailyProperty; }
        set { _CurrentTimeDailyProperty = value; }
    }

    public virtual P<long> CurrentTimeCastleRushProperty
    {
        get { return _CurrentTimeCastleRushProperty; }
        set { _CurrentTimeCastleRushProperty = value; }
    }

    public virtual P<long> CurrentTimeGuildWarProperty
    {
        get { return _CurrentTimeGuildWarProperty; }
        set { _CurrentTimeGuildWarProperty = value; }
    }

    public virtual P<long> CurrentTimeSpecialHeroSummonProperty
    {
        get { return _CurrentTimeSpecialHeroSummonProperty; }
        set { _CurrentTimeSpecialHeroSummonProperty = value; }
    }

    public virtual P<StatusTime> ArenaStatusProperty
    {
        get { return _ArenaStatusProperty; }
        set { _ArenaStatusProperty = value; }
    }

    public virtual P<StatusTime> CastleRushStatusProperty
    {
        get { return _CastleRushStatusProperty; }
        set { _CastleRushStatusProperty = value; }
    }

    public virtual P<StatusTime> GuildWarStatusProperty
    {
        get { return _GuildWarStatusProperty; }
        set { _GuildWarStatusProperty = value; }
    }

    public virtual P<StatusTime> DailyDungeonStatusProperty
    {
        get { return _DailyDungeonStatusProperty; }
        set { _DailyDungeonStatusProperty = value; }
    }

    public virtual P<StatusTime> SpecialHeroSummonStatusProperty
    {
        get { return _SpecialHeroSummonStatusProperty; }
        set { _SpecialHeroSummonStatusProperty = value; }
    }

    public virtual P<bool> TestUseTimeServerProperty
    {
        get { return _TestUseTimeServerProperty; }
        set { _TestUseTimeServerProperty = value; }
    }

    /// <summary>
    /// Each wrapper below reads or writes its property's Value and fails with a
    /// NullReferenceException before Bind.
    /// </summary>
    public virtual long CurrentTime
    {
        get { return CurrentTimeProperty.Value; }
        set { CurrentTimeProperty.Value = value; }
    }

    public virtual long CurrentTimeArena
    {
        get { return CurrentTimeArenaProperty.Value; }
        set { CurrentTimeArenaProperty.Value = value; }
    }

    public virtual long CurrentTimeDaily
    {
        get { return CurrentTimeDailyProperty.Value; }
        set { CurrentTimeDailyProperty.Value = value; }
    }

    public virtual long CurrentTimeCastleRush
    {
        get { return CurrentTimeCastleRushProperty.Value; }
        set { CurrentTimeCastleRushProperty.Value = value; }
    }

    public virtual long CurrentTimeGuildWar
    {
        get { return CurrentTimeGuildWarProperty.Value; }
        set { CurrentTimeGuildWarProperty.Value = value; }
    }

    public virtual long CurrentTimeSpecialHeroSummon
    {
        get { return CurrentTimeSpecialHeroSummonProperty.Value; }
        set { CurrentTimeSpecialHeroSummonProperty.Value = value; }
    }

    public virtual StatusTime ArenaStatus
    {
        get { return ArenaStatusProperty.Value; }
        set { ArenaStatusProperty.Value = value; }
    }

    public virtual StatusTime CastleRushStatus
    {
        get { return CastleRushStatusProperty.Value; }
        set { CastleRushStatusProperty.Value = value; }
    }

    public virtual StatusTime GuildWarStatus
    {
        get { return GuildWarStatusProperty.Value; }
        set { GuildWarStatusProperty.Value = value; }
    }

    public virtual StatusTime DailyDungeonStatus
    {
        get { return DailyDungeonStatusProperty.Value; }
        set { DailyDungeonStatusProperty.Value = value; }
    }

    public virtual StatusTime SpecialHeroSummonStatus
    {
        get { return SpecialHeroSummonStatusProperty.Value; }
        set { SpecialHeroSummonStatusProperty.Value = value; }
    }

    public virtual bool TestUseTimeServer
    {
        get { return TestUseTimeServerProperty.Value; }
        set { TestUseTimeServerProperty.Value = value; }
    }

    public virtual Signal<TestUseTimeServerOrDeviceCommand> TestUseTimeServerOrDevice
    {
        get { return _TestUseTimeServerOrDevice; }
        set { _TestUseTimeServerOrDevice = value; }
    }

    public virtual Signal<LoadDataTimeManagerCommand> LoadDataTimeManager
    {
        get { return _LoadDataTimeManager; }
        set { _LoadDataTimeManager = value; }
    }

    public virtual Signal<CloseTImeManagerCommand> CloseTImeManager
    {
        get { return _CloseTImeManager; }
        set { _CloseTImeManager = value; }
    }

    /// <summary>
    /// Signals are created before properties; all fifteen fields are assigned here and nowhere else
    /// in this class.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        TestUseTimeServerOrDevice = new Signal<TestUseTimeServerOrDeviceCommand>(this);
        LoadDataTimeManager = new Signal<LoadDataTimeManagerCommand>(this);
        CloseTImeManager = new Signal<CloseTImeManagerCommand>(this);
        _CurrentTimeProperty = new P<long>(this, "CurrentTime");
        _CurrentTimeArenaProperty = new P<long>(this, "CurrentTimeArena");
        _CurrentTimeDailyProperty = new P<long>(this, "CurrentTimeDaily");
        _CurrentTimeCastleRushProperty = new P<long>(this, "CurrentTimeCastleRush");
        _CurrentTimeGuildWarProperty = new P<long>(this, "CurrentTimeGuildWar");
        _CurrentTimeSpecialHeroSummonProperty = new P<long>(this, "CurrentTimeSpecialHeroSummon");
        _ArenaStatusProperty = new P<StatusTime>(this, "ArenaStatus");
        _CastleRushStatusProperty = new P<StatusTime>(this, "CastleRushStatus");
        _GuildWarStatusProperty = new P<StatusTime>(this, "GuildWarStatus");
        _DailyDungeonStatusProperty = new P<StatusTime>(this, "DailyDungeonStatus");
        _SpecialHeroSummonStatusProperty = new P<StatusTime>(this, "SpecialHeroSummonStatus");
        _TestUseTimeServerProperty = new P<bool>(this, "TestUseTimeServer");
    }

    /// <summary>
    /// Each Execute method sends a fresh command through its signal without setting Sender.
    /// </summary>
    public virtual void ExecuteTestUseTimeServerOrDevice()
    {
        TestUseTimeServerOrDevice.OnNext(new TestUseTimeServerOrDeviceCommand());
    }

    public virtual void ExecuteLoadDataTimeManager()
    {
        LoadDataTimeManager.OnNext(new LoadDataTimeManagerCommand());
    }

    public virtual void ExecuteCloseTImeManager()
    {
        CloseTImeManager.OnNext(new CloseTImeManagerCommand());
    }

    /// <summary>
    /// Registers the three signals by name, each with no parameter type.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("TestUseTimeServerOrDevice", TestUseTimeServerOrDevice) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("LoadDataTimeManager", LoadDataTimeManager) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("CloseTImeManager", CloseTImeManager) { ParameterType = typeof(void) });
    }

    /// <summary>
    /// The five StatusTime entries pass true as the fourth argument where the long and bool entries
    /// pass false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CurrentTimeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTimeArenaProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTimeDailyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTimeCastleRushProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTimeGuildWarProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTimeSpecialHeroSummonProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ArenaStatusProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_CastleRushStatusProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_GuildWarStatusProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_DailyDungeonStatusProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_SpecialHeroSummonStatusProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_TestUseTimeServerProperty, false, false, false, false));
    }
}

/// <summary>
/// Adds state the controller keeps between calls: Cooldown holds the per-second refresh
/// subscription, and CurrentArenaSession feeds the arena countdown.
/// </summary>
public class TimeManagerViewModel : TimeManagerViewModelBase
{
    public TimeManagerViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// Not read or written anywhere in this document.
    /// </summary>
    public bool IsInited { get; set; }

    public IDisposable Cooldown { get; set; }

    /// <summary>
    /// Of the three sessions, the controller only assigns CurrentArenaSession.
    /// </summary>
    public MasterArenaSession PreviousArenaSession { get; set; }
    public MasterArenaSession CurrentArenaSession { get; set; }
    public MasterArenaSession NextArenaSession { get; set; }
}
/// <summary>
/// Binds a CurrentTimeViewModel to a Unity view and gives subclasses a change hook plus a way to
/// send LoadCurrentTime.
/// </summary>
public class CurrentTimeViewBase : uFrame.MVVM.Views.ViewBase 
{
	/// <summary>
	/// Serialized starting value copied into the view model by InitializeViewModel.
	/// </summary>
	[UnityEngine.SerializeField()]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector()]
	public long _CurrentTime;
	/// <summary>
	/// Passed to BindProperty as its last argument; FormerlySerializedAs keeps values saved under
	/// the older field name.
	/// </summary>
	[uFrame.MVVM.Attributes.UFGroup("CurrentTime")]
	[UnityEngine.SerializeField()]
	[UnityEngine.HideInInspector()]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeonlyWhenChanged")]
	protected bool _CurrentTimeOnlyWhenChanged;
	/// <summary>
	/// When false, Bind skips the property binding, so CurrentTimeChanged is not called.
	/// </summary>
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTime")]
	[UnityEngine.HideInInspector()]
	public bool _BindCurrentTime = true;
	
	public CurrentTimeViewBase() {
	}
	
	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}
	
	/// <summary>
	/// Tells the framework to create or expect a CurrentTimeViewModel for this view.
	/// </summary>
	public override System.Type ViewModelType {
		get {
			return typeof(CurrentTimeViewModel);
		}
	}
	
	/// <summary>
	/// Casts ViewModelObject on each access; a view model of another type throws an
	/// InvalidCastException here.
	/// </summary>
	public CurrentTimeViewModel CurrentTime {
		get {
			return ((CurrentTimeViewModel)(ViewModelObject));
		}
	}
	
	/// <summary>
	/// Seeds the new view model's CurrentTime from the serialized field after the base setup.
	/// </summary>
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel(model);
		CurrentTimeViewModel vm = ((CurrentTimeViewModel)(model));
		vm.CurrentTime = this._CurrentTime;
	}
	
	public override void Bind () {
		base.Bind();
		if ((this._BindCurrentTime == true)) {
			// Routes each CurrentTimeProperty change into CurrentTimeChanged.
			uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, CurrentTime.CurrentTimeProperty, CurrentTimeChanged, this._CurrentTimeOnlyWhenChanged);
		}
	}
	
	/// <summary>
	/// Empty hook for subclasses, receiving the new CurrentTime value.
	/// </summary>
	public virtual void CurrentTimeChanged(long arg1) {
	}
	
	/// <summary>
	/// Sets Sender to this view's view model, which the view model's own Execute method leaves
	/// unset.
	/// </summary>
	public virtual void ExecuteLoadCurrentTime() {
		CurrentTime.LoadCurrentTime.OnNext(new LoadCurrentTimeCommand() { Sender = CurrentTime});
	}
}
