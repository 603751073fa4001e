/*
 * Fills the newbie quest view model when its LoadQuestData command runs. If the quest service
 * reports a current clear-all newbie quest, the view shows that quest's last item and its
 * clear-all reward package. Otherwise it shows the first newbie quest item returned, with its
 * reward, progress, status and condition target. When there are no items, the view is hidden.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class QuestNewbieController : QuestNewbieControllerBase
{
    public override void InitializeQuestNewbie(QuestNewbieViewModel viewModel)
    {
        base.InitializeQuestNewbie(viewModel);
    }
    
    public override void LoadQuestData(QuestNewbieViewModel viewModel)
    {
        base.LoadQuestData(viewModel);

        MasterQuest questMasterData = Service<QuestService>.Instance.GetCurrentClearAllQuestNewbie();
        if (questMasterData != null)
        {
            // QuestItems must be non-empty here; its last entry's id is looked up as the item to
            // show.
            viewModel.MasterQuestData = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(questMasterData.QuestItems[questMasterData.QuestItems.Count-1]);
            // Set before LoadRewardAll, which reads QuestParentId to find the parent quest.
            viewModel.MasterQuestData.QuestParentId = questMasterData.Id;
            LoadRewardAll(viewModel);
        }
        else
        {
            // Only the first returned item is shown; its QuestParentId gives the quest used for
            // the thumbnail and for the progress and status lookups.
            List<MasterQuestItem> questItems = Service<QuestService>.Instance.GetQuestItemsForNewbie(false);

            if (questItems.Count > 0)
            {
                MasterQuest questMaster =
                    DataService<long, MasterData>.Instance.Get<MasterQuest>(questItems[0].QuestParentId);

                viewModel.QuestDescription = questItems[0].Description;
                viewModel.ThumbnailId = questMaster.ThumbnailImage;
                viewModel.RewardName = MailService.FormatRewardInMail(questItems[0].Reward);
                viewModel.RewardNum = MailService.GetRewardNumToText(questItems[0].Reward);
                viewModel.RewardIconId = MailService.GetRewardIconId(questItems[0].Reward);
                viewModel.CurrentConditionValue =
                    Service<QuestService>.Instance.GetQuestItemProgress(questItems[0].QuestParentId, questItems[0].Id);
                viewModel.Status =
                    Service<QuestService>.Instance.GetQuestItemStatus(questItems[0].QuestParentId, questItems[0].Id);
                viewModel.MaxConditionValue = Service<QuestService>.Instance.GetConditionValueNumber(questItems[0]);
                viewModel.MasterQuestData = questItems[0];
                // Cleared so a clear-all package from an earlier load does not stay on the view
                // model.
                viewModel.MasterRewardClearAll = null;
            }
            else
            {
                // No quest to show hides the whole view.
                viewModel.Visible = false;
            }

        }
    }

    /// <summary>
    /// Looks up the parent quest through MasterQuestData.QuestParentId, so that field must already
    /// be set. It then loads the quest's clear-all reward package and copies its name, icon and the
    /// quest thumbnail into the view model.
    /// </summary>
    private void LoadRewardAll(QuestNewbieViewModel viewModel)
    {
        MasterQuest questMaster =
            DataService<long, MasterData>.Instance.Get<MasterQuest>(viewModel.MasterQuestData.QuestParentId);

        MasterRewardPackage masterRewardPackage = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(questMaster.RewardClearAllPackage);
        viewModel.MasterRewardClearAll = masterRewardPackage;
        viewModel.ThumbnailId = questMaster.ThumbnailImage;
        viewModel.RewardAllName = masterRewardPackage.Name;
        viewModel.RewardIconId = masterRewardPackage.Icon;
        viewModel.RewardNum = "1"; //always 1
    }
}
