/// <summary>
/// Adds nothing beyond an empty public constructor to its base class.
/// </summary>
public class BattlePVPRealTimeViewModel : BattlePVPRealTimeViewModelBase
{

	public BattlePVPRealTimeViewModel()
	{
	}

}
