/// <summary>
/// Adds nothing of its own; review screens take all their behaviour from BattleViewModel.
/// </summary>
public class BattleReviewViewModelBase : global::BattleViewModel
{
    

	/// <summary>
	/// Constructor
	/// </summary>
	public BattleReviewViewModelBase()
	{
	}

}
