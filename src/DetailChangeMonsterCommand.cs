using uFrame.MVVM.ViewModels;

/// <summary>
/// ANY SCRIPT CHANGES MADE IN THIS FILE WILL BE LOST
/// </summary>
public partial class DetailChangeMonsterCommand : ViewModelCommand
{
	/// <summary>
	/// The hero to show; a null value is ignored by the detail controller.
	/// </summary>
	private UserHero _Argument;
	
	public UserHero Argument
	{
		get { return _Argument; }
		set
		{
			_Argument = value;
		}
	}
}
