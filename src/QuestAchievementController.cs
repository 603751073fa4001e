using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the QuestAchievement view model: each tab lists, for every achievement quest of
/// its category, the first item whose reward is not yet received, and hands the list to the view.
/// The claims are sent by the views (QuestItemView.ClaimReward, QuestAchievementView.ClaimAllReward).
/// </summary>
public class QuestAchievementController : QuestAchievementControllerBase
{

	public override void InitializeQuestAchievement(QuestAchievementViewModel viewModel)
	{
		base.InitializeQuestAchievement(viewModel);
	}

	public override void LoadQuestAdventure(QuestAchievementViewModel viewModel)
	{
		base.LoadQuestAdventure(viewModel);
		LoadQuests(viewModel, QuestAchievementCategory.Adventure);
	}

	public override void LoadQuestTraining(QuestAchievementViewModel viewModel)
	{
		base.LoadQuestTraining(viewModel);
		LoadQuests(viewModel, QuestAchievementCategory.Training);
	}

	public override void LoadQuestEquip(QuestAchievementViewModel viewModel)
	{
		base.LoadQuestEquip(viewModel);
		LoadQuests(viewModel, QuestAchievementCategory.Equip);
	}

	public override void LoadQuestSocial(QuestAchievementViewModel viewModel)
	{
		base.LoadQuestSocial(viewModel);
		LoadQuests(viewModel, QuestAchievementCategory.Social);
	}

	/// <summary>
	/// The tab's rows as the scroll list's data; the view sets the list when SetList runs.
	/// </summary>
	private void LoadQuests(QuestAchievementViewModel viewModel, QuestAchievementCategory category)
	{
		viewModel.QuestItemDatas = Service<QuestService>.Instance.GetQuestItemsForAchievement(category)
			.Select(item => new QuestItemData { QuestItemMasterData = item })
			.ToList();
		viewModel.ExecuteSetList();
	}
}
