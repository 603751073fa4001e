/*
 * Handles a click on a day button in the dungeon schedule popup. It loads that button's day into
 * the popup's lists and then marks the button as current.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class DungeonScheduleDayButtonController : DungeonScheduleDayButtonControllerBase
{


    public override void InitializeDungeonScheduleDayButton(DungeonScheduleDayButtonViewModel viewModel)
    {
        base.InitializeDungeonScheduleDayButton(viewModel);
    }

    public override void OnClick(DungeonScheduleDayButtonViewModel viewModel)
    {
        base.OnClick(viewModel);

        viewModel.DungeonSchedulePopup.ExecuteLoadDay(viewModel.Time);
        viewModel.DungeonSchedulePopup.ExecuteSetCurrentDayButton(viewModel);
    }
}
