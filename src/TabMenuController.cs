using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class TabMenuController : TabMenuControllerBase
{

    public override void InitializeTabMenu(TabMenuViewModel viewModel)
    {
        base.InitializeTabMenu(viewModel);
    }

    public override void OpenTab(TabMenuViewModel viewModel, ButtonToggleViewModel arg)
    {
        base.OpenTab(viewModel, arg);

        // Only the current tab is recorded; the toggles do not change their own visibility in a
        // tab menu.
        viewModel.CurrentTab = arg;
    }

}
