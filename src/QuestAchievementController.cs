using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the QuestAchievement view model; setup is left to the base class.
/// </summary>
public class QuestAchievementController : QuestAchievementControllerBase
{

	public override void InitializeQuestAchievement(QuestAchievementViewModel viewModel)
	{
		base.InitializeQuestAchievement(viewModel);
	}
}
