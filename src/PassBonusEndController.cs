/*
 * Fills the pass-bonus end view on initialization from the user's pass-bonus record. A null record
 * opens a retry popup; a record without a master closes this view and opens an alert.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class PassBonusEndController : PassBonusEndControllerBase
{

	public override void InitializePassBonusEnd(PassBonusEndViewModel viewModel)
	{
		base.InitializePassBonusEnd(viewModel);
		//get data
		var userPassBonus = Service<PassBonusService>.Instance.GetOrCreateUserPassBonus();
	    if (userPassBonus == null)
	    {
	        Publish(new OpenRetryPopupCommand()
	        {
	            Content = Localize.Get("ErrorHappend")
	        });
	        return;
	    }
		//set data
		if(userPassBonus.Master != null)
		{
			// Title and Description are joined with no separator.
			viewModel.Info = userPassBonus.Master.Title + userPassBonus.Master.Description; 
			viewModel.Image = userPassBonus.Master.PopupEndImageId;
		}
		else
		{
			Publish(new ClosePopupCommand()
			{
				ContentType = typeof(PassBonusEndViewModel)
			});
			Publish(new OpenAlertPopupCommand()
			{
				Content = Localize.Get("ErrorHappend")
			});
		}
	}

}
