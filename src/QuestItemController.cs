using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the QuestItem view model: a row shows its quest item's name, description, icon and
/// reward, and the user's progress and status of it.
/// </summary>
public class QuestItemController : QuestItemControllerBase
{

	public override void InitializeQuestItem(QuestItemViewModel viewModel)
	{
		base.InitializeQuestItem(viewModel);
	}

	/// <summary>
	/// Reads QuestItemMasterData, whose QuestParentId names the quest it belongs to.
	/// </summary>
	public override void LoadQuestItem(QuestItemViewModel viewModel)
	{
		base.LoadQuestItem(viewModel);
		MasterQuestItem questItem = viewModel.QuestItemMasterData;
		if (questItem == null)
		{
			return;
		}

		QuestService quests = Service<QuestService>.Instance;
		QuestStatus status = quests.GetQuestItemStatus(questItem.QuestParentId, questItem.Id);
		viewModel.Name = questItem.Name;
		viewModel.Description = questItem.Description;
		viewModel.QuestIcon = questItem.IconId;
		viewModel.RewardIcon = MailService.GetRewardIconId(questItem.Reward);
		viewModel.RewardNum = MailService.GetRewardNumToText(questItem.Reward);
		viewModel.MaxConditionValue = quests.GetConditionValueNumber(questItem);
		viewModel.CurrentConditionValue = quests.GetQuestItemProgress(questItem.QuestParentId, questItem.Id);
		viewModel.IsComplete = status == QuestStatus.ClearNotReceivedReward || status == QuestStatus.ClearReceivedReward;
		viewModel.Status = status;
	}
}
