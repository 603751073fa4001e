using uFrame.MVVM.ViewModels;

/// <summary>
/// Payload for the LoadHeros signal. It carries no data of its own.
/// </summary>
public class LoadHerosCommand : ViewModelCommand
{
} // end LoadHerosCommand
