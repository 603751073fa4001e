using Core.MVVM;

/// <summary>
/// Adds only the hand cursor signal on top of the untimed battle view model.
/// </summary>
public class BattleTutorialViewModelBase : global::BattleNotLimitTimeViewModel
{
    public Core.MVVM.Signal<ShowOrHideHandCursorCommand> ShowOrHideHandCursorCommand;

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleTutorialViewModelBase()
	{
	}

	/// <summary>
	/// Inits the commands and properties on this class. Command callbacks
	/// are linked to methods in this class that are named the same as the 
	/// command itself.
	/// </summary>
	public override void InitViewModel()
	{
		// Sets up the inherited state before the tutorial signal, so base handlers can already
		// run.
		base.InitViewModel();

		ShowOrHideHandCursorCommand = new Core.MVVM.Signal<ShowOrHideHandCursorCommand>(this);
		ShowOrHideHandCursorCommand.MainCallback = ShowOrHideHandCursor;
	}

	/// <summary>
	/// This is a command callback. Matches a callback specified in the 
	/// XML file.
	/// </summary>
	/// <param name="command">
	/// A <see cref="ShowOrHideHandCursorCommand"/>
	/// </param>
	public virtual void ShowOrHideHandCursor(ShowOrHideHandCursorCommand command)
	{
	}

/// <summary>
/// Stays null until InitViewModel runs. The handler is the overridable ShowOrHideHandCursor, which
/// does nothing by default.
/// </summary>
public virtual void Execute(ShowOrHideHandCursorCommand command)
{
    this.ShowOrHideHandCursorCommand.Invoke(command);
}
}
