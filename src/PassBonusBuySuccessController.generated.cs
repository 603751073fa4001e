/*
 * Generated base controller for the purchase-success view. Initialize casts the view model to
 * PassBonusBuySuccessViewModel and passes it to the overridable InitializePassBonusBuySuccess,
 * which is empty here; CreateEmpty returns a view model with an empty id.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class PassBonusBuySuccessControllerBase : Controller
{

	/// <summary>
	/// You must call this method manually by constructor 
	/// </summary>
	/// <param name="viewModel"></param>
	public override void Initialize(ViewModel viewModel)
	{
		
		base.Initialize(viewModel);
		InitializePassBonusBuySuccess(((PassBonusBuySuccessViewModel)(viewModel)));
	}
	
	public override ViewModel CreateEmpty()
	{
		return new PassBonusBuySuccessViewModel(string.Empty);
	}
	
	public virtual void InitializePassBonusBuySuccess(PassBonusBuySuccessViewModel viewModel)
	{
	}

}
