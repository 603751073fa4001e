/*
 * Overrides InitializePassBonusBuySuccess only to call the base version, which is empty, so
 * initialization adds nothing.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class PassBonusBuySuccessController : PassBonusBuySuccessControllerBase
{

	public override void InitializePassBonusBuySuccess(PassBonusBuySuccessViewModel viewModel)
	{
		base.InitializePassBonusBuySuccess(viewModel);
	
	}

}
