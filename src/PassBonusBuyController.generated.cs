using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Casts the view model to its concrete type before the typed init hook runs.
/// </summary>
public class PassBonusBuyControllerBase : Controller
{

	/// <summary>
	/// You must call this method manually by constructor 
	/// </summary>
	/// <param name="viewModel"></param>
	public override void Initialize(ViewModel viewModel)
	{
		
		base.Initialize(viewModel);
		// Throws if the view model given is not a PassBonusBuyViewModel.
		InitializePassBonusBuy(((PassBonusBuyViewModel)(viewModel)));
	}
	
	public override ViewModel CreateEmpty()
	{
		return new PassBonusBuyViewModel(string.Empty);
	}
	
	public virtual void InitializePassBonusBuy(PassBonusBuyViewModel viewModel)
	{
	}

}
