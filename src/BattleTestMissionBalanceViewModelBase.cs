/// <summary>
/// Empty subclass of BattleNotLimitTimeViewModel; its constructor does nothing and no members are
/// added.
/// </summary>
public class BattleTestMissionBalanceViewModelBase : global::BattleNotLimitTimeViewModel
{
    

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleTestMissionBalanceViewModelBase()
	{
	}

}
