/*
 * Controls which of a tab menu's ButtonToggle tabs is visible and which one is recorded as
 * current.
 */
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

        foreach (ButtonToggleViewModel tab in viewModel.Tabs)
        {
            // Only the tab equal to arg stays visible. If arg is not in Tabs, every tab is hidden
            // but CurrentTab is still set.
            tab.Visible = tab == arg;
        }

        // The tab passed in is recorded as the current tab.
        viewModel.CurrentTab = arg;
    }

    public override void ResetTab(TabMenuViewModel viewModel)
    {
        base.ResetTab(viewModel);

        // Reset shows only the first tab and leaves CurrentTab unchanged. An empty Tabs list does
        // nothing.
        for (int i = 0; i < viewModel.Tabs.Count; i++)
        {
            var tab = viewModel.Tabs[i];
            tab.Visible = i == 0;
        }
    }
}
