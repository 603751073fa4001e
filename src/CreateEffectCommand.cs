using uFrame.MVVM.ViewModels;

/// <summary>
/// ANY SCRIPT CHANGES MADE IN THIS FILE WILL BE LOST
/// </summary>
public partial class CreateEffectCommand : ViewModelCommand
{
	/// <summary>
	/// The resource whose effect is to be created.
	/// </summary>
	private GameResourceViewModel _Argument;
	
	public GameResourceViewModel Argument
	{
		get { return _Argument; }
		set
		{
			_Argument = value;
		}
	}

    /// <summary>
    /// A flag that travels with the command; nothing shown here sets it.
    /// </summary>
    public bool IsUseEffectTimeFinish { get; set; }
}
