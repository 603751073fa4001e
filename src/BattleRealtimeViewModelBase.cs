/// <summary>
/// Holds the player list and the reconnect, waiting, leave and disconnect signals. Every signal and
/// the list stay null until InitViewModel runs, so no Execute overload may be called before it.
/// </summary>
public class BattleRealtimeViewModelBase : global::BattleNotLimitTimeViewModel
{
    public Core.MVVM.ModelCollection<global::PlayerItemViewModel> Players;
    public Core.MVVM.Signal<CreatePlayersItemCommand> CreatePlayersItemCommand;
    public Core.MVVM.Signal<ReceiveReconnectCommand> ReceiveReconnectCommand;
    public Core.MVVM.Signal<ReconnectDoneCommand> ReconnectDoneCommand;
    public Core.MVVM.Signal<WaitingDoneCommand> WaitingDoneCommand;
    public Core.MVVM.Signal<LeaveBattleCommand> LeaveBattleCommand;
    public Core.MVVM.Signal<PlayerLoadBattleDoneCommand> PlayerLoadBattleDoneCommand;
    public Core.MVVM.Signal<ShowDisconnectCommand> ShowDisconnectCommand;

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleRealtimeViewModelBase()
	{
	}

	/// <summary>
	/// Inits the commands and properties on this class. Command callbacks
	/// are linked to methods in this class that are named the same as the 
	/// command itself.
	/// </summary>
	public override void InitViewModel()
	{
		// The base class sets up its own state first, so the signals created below are added on
		// top of it rather than replacing it.
		base.InitViewModel();

		CreatePlayersItemCommand = new Core.MVVM.Signal<CreatePlayersItemCommand>(this);
		CreatePlayersItemCommand.MainCallback = CreatePlayersItem;
		ReceiveReconnectCommand = new Core.MVVM.Signal<ReceiveReconnectCommand>(this);
		ReceiveReconnectCommand.MainCallback = ReceiveReconnect;
		ReconnectDoneCommand = new Core.MVVM.Signal<ReconnectDoneCommand>(this);
		ReconnectDoneCommand.MainCallback = ReconnectDone;
		WaitingDoneCommand = new Core.MVVM.Signal<WaitingDoneCommand>(this);
		WaitingDoneCommand.MainCallback = WaitingDone;
		LeaveBattleCommand = new Core.MVVM.Signal<LeaveBattleCommand>(this);
		LeaveBattleCommand.MainCallback = LeaveBattle;
		PlayerLoadBattleDoneCommand = new Core.MVVM.Signal<PlayerLoadBattleDoneCommand>(this);
		PlayerLoadBattleDoneCommand.MainCallback = PlayerLoadBattleDone;
		ShowDisconnectCommand = new Core.MVVM.Signal<ShowDisconnectCommand>(this);
		ShowDisconnectCommand.MainCallback = ShowDisconnect;

		// The list is created after the signals. A handler that runs during initialisation and
		// touches Players would therefore find it null.
		Players = new Core.MVVM.ModelCollection<global::PlayerItemViewModel>();
	}

	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="CreatePlayersItemCommand"/>
	/// </param>
	public virtual void CreatePlayersItem(CreatePlayersItemCommand command)
	{
	}

/// <summary>
/// Raises the signal rather than calling CreatePlayersItem directly, so the handler assigned as
/// MainCallback is the one that runs.
/// </summary>
public virtual void Execute(CreatePlayersItemCommand command)
{
    this.CreatePlayersItemCommand.Invoke(command);
}
	/// <summary>
	/// This is an event callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ReceiveReconnectCommand"/>
	/// </param>
	public virtual void ReceiveReconnect(ReceiveReconnectCommand command)
	{
	}

/// <summary>
/// Goes through the signal like the other Execute overloads. Overriding ReceiveReconnect therefore
/// changes what this does.
/// </summary>
public virtual void Execute(ReceiveReconnectCommand command)
{
    this.ReceiveReconnectCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ReconnectDoneCommand"/>
	/// </param>
	public virtual void ReconnectDone(ReconnectDoneCommand command)
	{
	}

public virtual void Execute(ReconnectDoneCommand command)
{
    this.ReconnectDoneCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="WaitingDoneCommand"/>
	/// </param>
	public virtual void WaitingDone(WaitingDoneCommand command)
	{
	}

public virtual void Execute(WaitingDoneCommand command)
{
    this.WaitingDoneCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="LeaveBattleCommand"/>
	/// </param>
	public virtual void LeaveBattle(LeaveBattleCommand command)
	{
	}

/// <summary>
/// Leaving is routed through the signal, so a subclass reacts to it only by overriding LeaveBattle.
/// </summary>
public virtual void Execute(LeaveBattleCommand command)
{
    this.LeaveBattleCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="PlayerLoadBattleDoneCommand"/>
	/// </param>
	public virtual void PlayerLoadBattleDone(PlayerLoadBattleDoneCommand command)
	{
	}

public virtual void Execute(PlayerLoadBattleDoneCommand command)
{
    this.PlayerLoadBattleDoneCommand.Invoke(command);
}
	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ShowDisconnectCommand"/>
	/// </param>
	public virtual void ShowDisconnect(ShowDisconnectCommand command)
	{
	}

public virtual void Execute(ShowDisconnectCommand command)
{
    this.ShowDisconnectCommand.Invoke(command);
}
}
