/*
 * Controller for the dungeon schedule row view model; it only calls the base initialization.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class DungeonScheduleRowController : DungeonScheduleRowControllerBase
{


    public override void InitializeDungeonScheduleRow(DungeonScheduleRowViewModel viewModel)
    {
        base.InitializeDungeonScheduleRow(viewModel);
    }
}
