using Core.MVVM;

/// <summary>
/// Extends the realtime battle view model with teams, panel picking, the continue popup, co-op
/// visibility and a power percentage. All of these are set up in InitViewModel after the inherited
/// ones.
/// </summary>
public class BattleSpecialBossRealtimeViewModelBase : global::BattleRealtimeViewModel
{
    /// <summary>
    /// Backs PowerPercent; created in InitViewModel with the signals.
    /// </summary>
    public Core.MVVM.PropertyChange<float> PowerPercentProperty;
    public Core.MVVM.Signal<CreateTeamsCommand> CreateTeamsCommand;
    public Core.MVVM.Signal<HidePanelCanPickCommand> HidePanelCanPickCommand;
    public Core.MVVM.Signal<ShowOrHidePopupContinueCommand> ShowOrHidePopupContinueCommand;
    public Core.MVVM.Signal<ShowPanelCanPickCommand> ShowPanelCanPickCommand;
    public Core.MVVM.Signal<UpdateUIForPanelCommand> UpdateUIForPanelCommand;
    public Core.MVVM.Signal<PushPowerCommand> PushPowerCommand;
    public Core.MVVM.Signal<LoadPanelsForTeamsCommand> LoadPanelsForTeamsCommand;
    public Core.MVVM.Signal<ShowOrHideCoopCommand> ShowOrHideCoopCommand;

	/// <summary>
	/// Passes straight through to the property object. Any change notification comes from
	/// PropertyChange itself, not from this wrapper.
	/// </summary>
	public float PowerPercent { get { return PowerPercentProperty.Value; } set { PowerPercentProperty.Value = value; }}

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleSpecialBossRealtimeViewModelBase()
	{
	}

	/// <summary>
	/// Inits the commands and properties on this class. Command callbacks
	/// are linked to methods in this class that are named the same as the 
	/// command itself.
	/// </summary>
	public override void InitViewModel()
	{
		// Runs the realtime setup first, so Players and the reconnect signals exist before the
		// boss-specific signals are wired.
		base.InitViewModel();

		PowerPercentProperty = new Core.MVVM.PropertyChange<float>();
		// Each signal is created with this view model as its owner and then given its handler.
		// Leaving out either step makes the matching Execute fail or do nothing.
		CreateTeamsCommand = new Core.MVVM.Signal<CreateTeamsCommand>(this);
		CreateTeamsCommand.MainCallback = CreateTeams;
		HidePanelCanPickCommand = new Core.MVVM.Signal<HidePanelCanPickCommand>(this);
		HidePanelCanPickCommand.MainCallback = HidePanelCanPick;
		ShowOrHidePopupContinueCommand = new Core.MVVM.Signal<ShowOrHidePopupContinueCommand>(this);
		ShowOrHidePopupContinueCommand.MainCallback = ShowOrHidePopupContinue;
		ShowPanelCanPickCommand = new Core.MVVM.Signal<ShowPanelCanPickCommand>(this);
		ShowPanelCanPickCommand.MainCallback = ShowPanelCanPick;
		UpdateUIForPanelCommand = new Core.MVVM.Signal<UpdateUIForPanelCommand>(this);
		UpdateUIForPanelCommand.MainCallback = UpdateUIForPanel;
		PushPowerCommand = new Core.MVVM.Signal<PushPowerCommand>(this);
		PushPowerCommand.MainCallback = PushPower;
		LoadPanelsForTeamsCommand = new Core.MVVM.Signal<LoadPanelsForTeamsCommand>(this);
		LoadPanelsForTeamsCommand.MainCallback = LoadPanelsForTeams;
		ShowOrHideCoopCommand = new Core.MVVM.Signal<ShowOrHideCoopCommand>(this);
		ShowOrHideCoopCommand.MainCallback = ShowOrHideCoop;
	}

	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="CreateTeamsCommand"/>
	/// </param>
	public virtual void CreateTeams(CreateTeamsCommand command)
	{
	}

/// <summary>
/// Calls the handler through the signal instead of directly, so an override of CreateTeams is
/// picked up.
/// </summary>
public virtual void Execute(CreateTeamsCommand command)
{
    this.CreateTeamsCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="HidePanelCanPickCommand"/>
	/// </param>
	public virtual void HidePanelCanPick(HidePanelCanPickCommand command)
	{
	}

public virtual void Execute(HidePanelCanPickCommand command)
{
    this.HidePanelCanPickCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ShowOrHidePopupContinueCommand"/>
	/// </param>
	public virtual void ShowOrHidePopupContinue(ShowOrHidePopupContinueCommand command)
	{
	}

public virtual void Execute(ShowOrHidePopupContinueCommand command)
{
    this.ShowOrHidePopupContinueCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ShowPanelCanPickCommand"/>
	/// </param>
	public virtual void ShowPanelCanPick(ShowPanelCanPickCommand command)
	{
	}

/// <summary>
/// Showing and hiding pickable panels are separate signals. A subclass has to override both
/// handlers to keep them paired.
/// </summary>
public virtual void Execute(ShowPanelCanPickCommand command)
{
    this.ShowPanelCanPickCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="UpdateUIForPanelCommand"/>
	/// </param>
	public virtual void UpdateUIForPanel(UpdateUIForPanelCommand command)
	{
	}

public virtual void Execute(UpdateUIForPanelCommand command)
{
    this.UpdateUIForPanelCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="PushPowerCommand"/>
	/// </param>
	public virtual void PushPower(PushPowerCommand command)
	{
	}

/// <summary>
/// Goes through the signal like the others. Updating PowerPercent is left to the PushPower
/// override; this call never sets it.
/// </summary>
public virtual void Execute(PushPowerCommand command)
{
    this.PushPowerCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="LoadPanelsForTeamsCommand"/>
	/// </param>
	public virtual void LoadPanelsForTeams(LoadPanelsForTeamsCommand command)
	{
	}

/// <summary>
/// Raises the signal for loading panels; the handler receives the command unchanged.
/// </summary>
public virtual void Execute(LoadPanelsForTeamsCommand command)
{
    this.LoadPanelsForTeamsCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ShowOrHideCoopCommand"/>
	/// </param>
	public virtual void ShowOrHideCoop(ShowOrHideCoopCommand command)
	{
	}

public virtual void Execute(ShowOrHideCoopCommand command)
{
    this.ShowOrHideCoopCommand.Invoke(command);
}
}
