/*
 * Fills the multiple-reward popup with one item view model per received reward in ListRewardData.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the ShowMultipleReward ViewModel
/// </summary>
public class ShowMultipleRewardController : ShowMultipleRewardControllerBase
{
	public ShowMultipleRewardController()
	{
	}

	public override void InitializeShowMultipleReward(ShowMultipleRewardViewModel viewModel)
	{
		base.InitializeShowMultipleReward(viewModel);
	}
	public override void LoadRewardData(ShowMultipleRewardViewModel viewModel)
	{
		base.LoadRewardData(viewModel);

        // The list is emptied first so a repeated load does not duplicate items.
        viewModel.RewardItems.ClearListViewModel();
        foreach (RecieveReward reward in viewModel.ListRewardData)
        {
            ShowMultipleRewardItemViewModel item = this.CreateViewModel<ShowMultipleRewardItemViewModel>();
        item.RewardData = reward;
			viewModel.RewardItems.Add(item);

			// RewardData is set before this call because the item controller's LoadRewardData
			// reads it to fill the item's display fields.
			item.ExecuteLoadRewardData();
		}
	}
}
