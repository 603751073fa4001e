/*
 * Controller for test items whose initialization and reload both call the base implementation
 * first; reload then writes each item's Name and Description back onto the same view model.
 */
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class TestItemController : TestItemControllerBase
{

	public override void InitializeTestItem(TestItemViewModel viewModel)
	{
		base.InitializeTestItem(viewModel);
	}

	public override void ReloadTestItem(TestItemViewModel viewModel)
	{
		base.ReloadTestItem(viewModel);
        viewModel.Name = viewModel.Name;
        viewModel.Description = viewModel.Description;
    }
}
