/// <summary>
/// Adds no members beyond an empty constructor, inheriting everything from
/// BattleNotLimitTimeViewModel.
/// </summary>
public class BattleTest20HeroesViewModelBase : global::BattleNotLimitTimeViewModel
{
    

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleTest20HeroesViewModelBase()
	{
	}

}
