/// <summary>
/// Command carrying the SkinType that ExecuteOnHeroChangeSkin hands to the controller.
/// </summary>
public class OnHeroChangeSkinCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
	
	private SkinType _Argument;
	
	public SkinType Argument
	{
		get
		{
			return _Argument;
		}
		set
		{
			_Argument = value;
		}
	}
}
