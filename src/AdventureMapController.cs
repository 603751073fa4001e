/*
 * Builds the adventure map for one chapter. LoadAllMission creates one mission view model for each
 * master mission of the current difficulty and places it on the map's preset positions. It then
 * turns the hero on the current mission toward a neighbouring target and raises
 * LoadAllMissionComplete. LoadDataChapter chains into the MoveToChapter command. State is shared
 * through UserChapterService.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UniRx;

public class AdventureMapController : AdventureMapControllerBase
{
    public AdventureMapController () {}

	#region Implement

    public override void LoadAllMission(AdventureMapViewModel viewModel, long arg)
    {
        base.LoadAllMission(viewModel, arg);
        // A hidden map is left untouched, including its mission list.
        if (!viewModel.Visible)
        {
            return;
        }
        viewModel.Missions.Clear();
        // Reset before the rebuild. AdventureMapMissionController.LoadMissionData sets it true
        // again when it finds a current-position mission.
        Service<UserChapterService>.Instance.HasCurrentPosition = false;
		LoadAllMissionAsync(viewModel, arg);
    }
    
	private void LoadAllMissionAsync(AdventureMapViewModel viewModel, long arg)
	{
	    MasterChapter masterChapter = DataService<long, MasterData>.Instance.Get<MasterChapter> (arg);
		int missionPositionIdx = 0;
		var isLeftToRight = Service<UserChapterService>.Instance.CheckChapterIsLeftToRight(arg, Service<UserChapterService>.Instance.DifficultyType);
		for (int i = 0; i < masterChapter.Missions.Count; i++) 
		{
			var mission = masterChapter.Missions[i];
			if (mission.Difficulty == Service<UserChapterService>.Instance.DifficultyType)
			{
			    AdventureMapMissionViewModel missionViewModel = this.CreateViewModel<AdventureMapMissionViewModel>();
			    missionViewModel.ChapterId = arg;
			    missionViewModel.MissionId = mission.MissionId;
			    // Positions are indexed by the count of missions kept so far, not by i. With
			    // difficulties [Normal, Hard, Normal] and Normal selected, chapter missions 0 and
			    // 2 take positions 0 and 1. A mission past the end of MissionPositions keeps its
			    // default position.
			    if (viewModel.MissionPositions.Count > missionPositionIdx)
			    {
			        missionViewModel.MissionPosition = viewModel.MissionPositions[missionPositionIdx];
			    }
			    viewModel.Missions.Add(missionViewModel);
			    missionPositionIdx++;
			}
		}
	    
		Vector3 currentPositionVM = new Vector3();
		Vector3 nextPositionVM = new Vector3();
		for (int i = 0; i < viewModel.Missions.Count; i++)
		{
		    if (viewModel.Missions[i].IsCurrentPosition)
		    {
		        currentPositionVM = viewModel.Missions[i].Position;
		        // When both neighbours are uncleared, the later check wins, so the following
		        // mission is preferred. When neither is, the target keeps its earlier value, which
		        // starts at the origin.
		        if (i - 1 >= 0 && viewModel.Missions[i - 1].Status == MissionStatus.NonClear)
                {
                    nextPositionVM = viewModel.Missions[i - 1].Position;
                }
                if (i + 1 < viewModel.Missions.Count && viewModel.Missions[i + 1].Status == MissionStatus.NonClear)
                {
                    nextPositionVM = viewModel.Missions[i + 1].Position;
                }
                // On the last mission of a left-to-right chapter, the hero faces from the previous
                // mission toward this one. The i - 1 guard skips this for a one-mission chapter.
                if (i == viewModel.Missions.Count - 1 && isLeftToRight && i - 1 >= 0)
                {
                    currentPositionVM = viewModel.Missions[i - 1].Position;
                    nextPositionVM = viewModel.Missions[i].Position;
                }
                if (i == 0 && !isLeftToRight && i + 1 < viewModel.Missions.Count)
                {
                    // Likewise indexes i + 1, so it is skipped for a one-mission chapter run
                    // right-to-left.
                    currentPositionVM = viewModel.Missions[i + 1].Position;
                    nextPositionVM = viewModel.Missions[i].Position;
                }
                viewModel.Missions[i].HeroTurnDirection = GetHeroTurnDirection(currentPositionVM, nextPositionVM);
            }
		}
	    viewModel.ExecuteLoadAllMissionComplete();
    }
    
    private HeroTurnDirection GetHeroTurnDirection(Vector3 position_1, Vector3 position_2)
    {
        // Only a strictly smaller target x turns the hero right-to-left, and an equal x gives
        // LeftToRight. Example: current x 5 and target x 2 give RightToLeft.
        if (position_2.x < position_1.x)
        {
            return HeroTurnDirection.RightToLeft; 
        }
        return HeroTurnDirection.LeftToRight;
    }
	
    public override void MoveToChapter(AdventureMapViewModel viewModel)
    {
        base.MoveToChapter(viewModel);
    }

    public override void LoadDataChapter(AdventureMapViewModel viewModel)
    {
        base.LoadDataChapter(viewModel);
        // Raises the MoveToChapter command, which returns to MoveToChapter through the base
        // handler.
        viewModel.ExecuteMoveToChapter();
    }
    
    public void RefeshCurrentMissionPosition(AdventureMapViewModel viewModel, ViewModel senderModel)
    {
        var misionViewModel = (AdventureMapMissionViewModel)senderModel;
        if (!misionViewModel.IsOpen)
            return;
    }

    #endregion
}
