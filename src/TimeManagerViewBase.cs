/*
 * Binds a TimeManagerViewModel to a Unity view through uFrame MVVM. Serialized fields hold the
 * starting values of twelve view model properties, and InitializeViewModel copies them into the
 * model. Bind then subscribes each property whose _Bind toggle is set to its matching virtual
 * Changed hook, passing that property's OnlyWhenChanged flag, and it subscribes the
 * TestUseTimeServerOrDevice command to its Executed hook. The hooks are empty here and are filled
 * in by subclasses such as TimeManagerView. The Execute methods work the other way, pushing new
 * commands stamped with the view model as sender into its command streams.
 */
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;
using System;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
#pragma warning disable
public class TimeManagerViewBase : uFrame.MVVM.Views.ViewBase {
	
	/// <summary>
	/// Starting value for the view model's CurrentTime. It is hidden in the Inspector but still
	/// serialized, and InitializeViewModel copies it into the model. The long fields below follow
	/// the same pattern for the other countdowns.
	/// </summary>
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTime;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTimeArena;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTimeDaily;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTimeCastleRush;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTimeGuildWar;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public long _CurrentTimeSpecialHeroSummon;
	
	/// <summary>
	/// The five StatusTime fields seed the arena, castle rush, guild war, daily dungeon and special
	/// hero summon statuses in the same way.
	/// </summary>
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public StatusTime _ArenaStatus;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public StatusTime _CastleRushStatus;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public StatusTime _GuildWarStatus;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public StatusTime _DailyDungeonStatus;
	
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public StatusTime _SpecialHeroSummonStatus;
	
	/// <summary>
	/// Seeds TestUseTimeServer, though TimeManagerView.AfterBind overwrites the model value from
	/// PlayerPrefs after binding.
	/// </summary>
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
	[UnityEngine.HideInInspector]
	public bool _TestUseTimeServer;
		
	/// <summary>
	/// When false, Bind skips the ArenaStatus subscription, so ArenaStatusChanged is never called
	/// for it. Every _Bind toggle below defaults to true and works the same way for its own
	/// property.
	/// </summary>
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("ArenaStatus")]
	public bool _BindArenaStatus = true;
		
	/// <summary>
	/// Passed as the third argument to BindProperty for ArenaStatus. FormerlySerializedAs lets
	/// values saved under the lower-case onlyWhenChanged name still load into this field, and each
	/// OnlyWhenChanged field below does the same.
	/// </summary>
	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_ArenaStatusonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("ArenaStatus")]
	protected bool _ArenaStatusOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CastleRushStatus")]
	public bool _BindCastleRushStatus = true;
		
	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_CastleRushStatusonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("CastleRushStatus")]
	protected bool _CastleRushStatusOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTime")]
	public bool _BindCurrentTime = true;
		
	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTime")]
	protected bool _CurrentTimeOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeArena")]
	public bool _BindCurrentTimeArena = true;
		
	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeArenaonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTimeArena")]
	protected bool _CurrentTimeArenaOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeCastleRush")]
	public bool _BindCurrentTimeCastleRush = true;
		
	[UnityEngine.HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeCastleRushonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTimeCastleRush")]
	[SerializeField]
	protected bool _CurrentTimeCastleRushOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeDaily")]
	public bool _BindCurrentTimeDaily = true;
		
	[SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeDailyonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTimeDaily")]
	protected bool _CurrentTimeDailyOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeGuildWar")]
	public bool _BindCurrentTimeGuildWar = true;
		
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTimeGuildWar")]
	[UnityEngine.HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeGuildWaronlyWhenChanged")]
	protected bool _CurrentTimeGuildWarOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("CurrentTimeSpecialHeroSummon")]
	public bool _BindCurrentTimeSpecialHeroSummon = true;
		
	[SerializeField]
	[UnityEngine.HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAs("_CurrentTimeSpecialHeroSummononlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("CurrentTimeSpecialHeroSummon")]
	protected bool _CurrentTimeSpecialHeroSummonOnlyWhenChanged;
		
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFToggleGroup("DailyDungeonStatus")]
	public bool _BindDailyDungeonStatus = true;
		
	[UnityEngine.Serialization.FormerlySerializedAs("_DailyDungeonStatusonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[SerializeField]
	[uFrame.MVVM.Attributes.UFGroup("DailyDungeonStatus")]
	protected bool _DailyDungeonStatusOnlyWhenChanged;
		
	[uFrame.MVVM.Attributes.UFToggleGroup("GuildWarStatus")]
	[UnityEngine.HideInInspector]
	public bool _BindGuildWarStatus = true;
		
	[UnityEngine.HideInInspector]
	[UnityEngine.Serialization.FormerlySerializedAs("_GuildWarStatusonlyWhenChanged")]
	[uFrame.MVVM.Attributes.UFGroup("GuildWarStatus")]
	[SerializeField]
	protected bool _GuildWarStatusOnlyWhenChanged;
		
	[uFrame.MVVM.Attributes.UFToggleGroup("SpecialHeroSummonStatus")]
	[UnityEngine.HideInInspector]
	public bool _BindSpecialHeroSummonStatus = true;
		
	[uFrame.MVVM.Attributes.UFGroup("SpecialHeroSummonStatus")]
	[UnityEngine.Serialization.FormerlySerializedAs("_SpecialHeroSummonStatusonlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[SerializeField]
	protected bool _SpecialHeroSummonStatusOnlyWhenChanged;
		
	[uFrame.MVVM.Attributes.UFToggleGroup("TestUseTimeServer")]
	[UnityEngine.HideInInspector]
	public bool _BindTestUseTimeServer = true;
		
	[UnityEngine.SerializeField]
	[UnityEngine.Serialization.FormerlySerializedAs("_TestUseTimeServeronlyWhenChanged")]
	[UnityEngine.HideInInspector]
	[uFrame.MVVM.Attributes.UFGroup("TestUseTimeServer")]
	protected bool _TestUseTimeServerOnlyWhenChanged;
		
	/// <summary>
	/// Toggle for the command binding. It has no OnlyWhenChanged partner, because
	/// BindCommandExecuted is called here without such a flag.
	/// </summary>
	[uFrame.MVVM.Attributes.UFToggleGroup("TestUseTimeServerOrDevice")]
	[UnityEngine.HideInInspector]
	public bool _BindTestUseTimeServerOrDevice = true;
	
	/// <summary>
	/// Overrides without change, so the identifier is whatever ViewBase supplies.
	/// </summary>
	public override string DefaultIdentifier {
		get {
			return base.DefaultIdentifier;
		}
	}
	
	/// <summary>
	/// Names TimeManagerViewModel as this view's model type, matching the casts in TimeManager and
	/// InitializeViewModel.
	/// </summary>
	public override System.Type ViewModelType {
		get {
			return typeof(TimeManagerViewModel);
		}
	}
	
	/// <summary>
	/// Gives typed access to ViewModelObject. The direct cast throws InvalidCastException if a
	/// different view model type is attached, and yields null when none is attached.
	/// </summary>
	public TimeManagerViewModel TimeManager {
		get {
			return ((TimeManagerViewModel)(this.ViewModelObject));
		}
	}
	
	/// <summary>
	/// Runs the base initialization first, then overwrites all twelve model properties with the
	/// serialized field values. Whatever the Inspector held therefore becomes the model's starting
	/// state before Bind subscribes.
	/// </summary>
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
		base.InitializeViewModel(model);
		TimeManagerViewModel castedModel = ((TimeManagerViewModel)(model));
		castedModel.CurrentTime = this._CurrentTime;
		castedModel.CurrentTimeArena = this._CurrentTimeArena;
		castedModel.CurrentTimeDaily = this._CurrentTimeDaily;
		castedModel.CurrentTimeCastleRush = this._CurrentTimeCastleRush;
		castedModel.CurrentTimeGuildWar = this._CurrentTimeGuildWar;
		castedModel.CurrentTimeSpecialHeroSummon = this._CurrentTimeSpecialHeroSummon;
		castedModel.ArenaStatus = this._ArenaStatus;
		castedModel.CastleRushStatus = this._CastleRushStatus;
		castedModel.GuildWarStatus = this._GuildWarStatus;
		castedModel.DailyDungeonStatus = this._DailyDungeonStatus;
		castedModel.SpecialHeroSummonStatus = this._SpecialHeroSummonStatus;
		castedModel.TestUseTimeServer = this._TestUseTimeServer;
	}
	
	/// <summary>
	/// Reads each property object from TimeManager, so a model must already be attached. Every
	/// property whose _Bind toggle is true is bound to its Changed hook with its OnlyWhenChanged
	/// flag. The command stream is bound to TestUseTimeServerOrDeviceExecuted last.
	/// </summary>
	public override void Bind() {
		base.Bind();
		if (this._BindArenaStatus) {
			this.BindProperty(this.TimeManager.ArenaStatusProperty, this.ArenaStatusChanged, this._ArenaStatusOnlyWhenChanged);
		}
		if (this._BindCastleRushStatus) {
			this.BindProperty(this.TimeManager.CastleRushStatusProperty, this.CastleRushStatusChanged, this._CastleRushStatusOnlyWhenChanged);
		}
		if (this._BindCurrentTime) {
			this.BindProperty(this.TimeManager.CurrentTimeProperty, this.CurrentTimeChanged, this._CurrentTimeOnlyWhenChanged);
		}
		if (this._BindCurrentTimeArena) {
			this.BindProperty(this.TimeManager.CurrentTimeArenaProperty, this.CurrentTimeArenaChanged, this._CurrentTimeArenaOnlyWhenChanged);
		}
		if (this._BindCurrentTimeCastleRush) {
			this.BindProperty(this.TimeManager.CurrentTimeCastleRushProperty, this.CurrentTimeCastleRushChanged, this._CurrentTimeCastleRushOnlyWhenChanged);
		}
		if (this._BindCurrentTimeDaily) {
			this.BindProperty(this.TimeManager.CurrentTimeDailyProperty, this.CurrentTimeDailyChanged, this._CurrentTimeDailyOnlyWhenChanged);
		}
		if (this._BindCurrentTimeGuildWar) {
			this.BindProperty(this.TimeManager.CurrentTimeGuildWarProperty, this.CurrentTimeGuildWarChanged, this._CurrentTimeGuildWarOnlyWhenChanged);
		}
		if (this._BindCurrentTimeSpecialHeroSummon) {
			this.BindProperty(this.TimeManager.CurrentTimeSpecialHeroSummonProperty, this.CurrentTimeSpecialHeroSummonChanged, this._CurrentTimeSpecialHeroSummonOnlyWhenChanged);
		}
		if (this._BindDailyDungeonStatus) {
			this.BindProperty(this.TimeManager.DailyDungeonStatusProperty, this.DailyDungeonStatusChanged, this._DailyDungeonStatusOnlyWhenChanged);
		}
		if (this._BindGuildWarStatus) {
			this.BindProperty(this.TimeManager.GuildWarStatusProperty, this.GuildWarStatusChanged, this._GuildWarStatusOnlyWhenChanged);
		}
		if (this._BindSpecialHeroSummonStatus) {
			this.BindProperty(this.TimeManager.SpecialHeroSummonStatusProperty, this.SpecialHeroSummonStatusChanged, this._SpecialHeroSummonStatusOnlyWhenChanged);
		}
		if (this._BindTestUseTimeServer) {
			this.BindProperty(this.TimeManager.TestUseTimeServerProperty, this.TestUseTimeServerChanged, this._TestUseTimeServerOnlyWhenChanged);
		}
		// Unlike the properties, the command is bound with BindCommandExecuted, so its hook
		// receives the TestUseTimeServerOrDeviceCommand object rather than a property value.
		if (this._BindTestUseTimeServerOrDevice) {
			this.BindCommandExecuted(this.TimeManager.TestUseTimeServerOrDevice, this.TestUseTimeServerOrDeviceExecuted);
		}
	}
	
	/// <summary>
	/// Empty hook that the ArenaStatus binding calls with the new StatusTime. Overriding it is the
	/// only way to react, and TimeManagerView does so.
	/// </summary>
	public virtual void ArenaStatusChanged(StatusTime arg1) {
	}
	
	public virtual void CastleRushStatusChanged(StatusTime arg1) {
	}
	
	/// <summary>
	/// Empty hooks for the six long-valued properties. TimeManagerView overrides all six: it fills
	/// in CurrentTime, arena and daily, and leaves castle rush, guild war and special hero summon
	/// empty.
	/// </summary>
	public virtual void CurrentTimeChanged(long arg1) {
	}
	
	public virtual void CurrentTimeArenaChanged(long arg1) {
	}
	
	public virtual void CurrentTimeCastleRushChanged(long arg1) {
	}
	
	public virtual void CurrentTimeDailyChanged(long arg1) {
	}
	
	public virtual void CurrentTimeGuildWarChanged(long arg1) {
	}
	
	public virtual void CurrentTimeSpecialHeroSummonChanged(long arg1) {
	}
	
	/// <summary>
	/// Status hooks for daily dungeon, guild war and special hero summon. TimeManagerView overrides
	/// each of them with an empty body; of the five status hooks, only ArenaStatusChanged writes to
	/// the UI there.
	/// </summary>
	public virtual void DailyDungeonStatusChanged(StatusTime arg1) {
	}
	
	public virtual void GuildWarStatusChanged(StatusTime arg1) {
	}
	
	public virtual void SpecialHeroSummonStatusChanged(StatusTime arg1) {
	}
	
	/// <summary>
	/// Receives the new TestUseTimeServer value; TimeManagerView turns it into the label text.
	/// </summary>
	public virtual void TestUseTimeServerChanged(bool arg1) {
	}
	
	/// <summary>
	/// Called for executions of the TestUseTimeServerOrDevice command.
	/// </summary>
	public virtual void TestUseTimeServerOrDeviceExecuted(TestUseTimeServerOrDeviceCommand command) {
	}
	
	/// <summary>
	/// Builds a fresh command with Sender set to the view model and pushes it with OnNext. Whatever
	/// subscribes to that stream handles it; this method does no work itself. The two Execute
	/// methods below follow the same shape for loading data and for CloseTImeManager.
	/// </summary>
	public virtual void ExecuteTestUseTimeServerOrDevice() {
		this.TimeManager.TestUseTimeServerOrDevice.OnNext(new TestUseTimeServerOrDeviceCommand() {
			Sender = this.TimeManager,
		});
	}
	
	/// <summary>
	/// TimeManagerView does not call this method; in AfterBind and VisibleChanged it calls the view
	/// model's own ExecuteLoadDataTimeManager.
	/// </summary>
	public virtual void ExecuteLoadDataTimeManager() {
		this.TimeManager.LoadDataTimeManager.OnNext(new LoadDataTimeManagerCommand() {
			Sender = this.TimeManager,
		});
	}
	
	public virtual void ExecuteCloseTImeManager() {
		this.TimeManager.CloseTImeManager.OnNext(new CloseTImeManagerCommand() {
			Sender = this.TimeManager,
		});
	}
}
