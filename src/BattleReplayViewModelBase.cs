/// <summary>
/// Declares only an empty constructor; all state and commands come from BattlePVPViewModel.
/// </summary>
public class BattleReplayViewModelBase : global::BattlePVPViewModel
{
    

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleReplayViewModelBase()
	{
	}

}
