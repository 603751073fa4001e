using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Base controller for the end popup. Initialize passes the typed view model to the hook.
/// </summary>
public class PassBonusEndControllerBase : Controller
{

	/// <summary>
	/// You must call this method manually by constructor 
	/// </summary>
	/// <param name="viewModel"></param>
	public override void Initialize(ViewModel viewModel)
	{
		
		base.Initialize(viewModel);
		// Throws if the view model given is not a PassBonusEndViewModel.
		InitializePassBonusEnd(((PassBonusEndViewModel)(viewModel)));
	}
	
	public override ViewModel CreateEmpty()
	{
		return new PassBonusEndViewModel(string.Empty);
	}
	
	public virtual void InitializePassBonusEnd(PassBonusEndViewModel viewModel)
	{
	}

}
