using uFrame.MVVM.ViewModels;

/// <summary>
/// ANY SCRIPT CHANGES MADE IN THIS FILE WILL BE LOST
/// </summary>
public partial class OnClickHeroReviewCommand : ViewModelCommand
{
	/// <summary>
	/// The hero icon that was clicked; the setter only stores it.
	/// </summary>
	private HeroIconViewModel _Argument;
	
	public HeroIconViewModel Argument
	{
		get { return _Argument; }
		set
		{
			_Argument = value;
		}
	}
}
