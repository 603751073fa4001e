/*
 * Handles the two answers of the clear-quest popup. Closing publishes a ClosePopupCommand and then
 * calls ExecuteOnNo. Going to the quest page first navigates according to QuestType, then closes
 * the popup and calls ExecuteOnYes. Every navigating case first drops a pending new raid.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ClearQuestController : ClearQuestControllerBase
{
    public override void InitializeClearQuest(ClearQuestViewModel viewModel)
    {
        base.InitializeClearQuest(viewModel);
    }

    public override void CloseClearQuest(ClearQuestViewModel viewModel)
    {
        base.CloseClearQuest(viewModel);
        // The close command is published before ExecuteOnNo is called.
        Publish(new ClosePopupCommand()
            {
                ContentType = typeof(ClearQuestViewModel)
            });

        viewModel.ExecuteOnNo();
    }

    public override void OnQuestPage(ClearQuestViewModel viewModel)
    {
        base.OnQuestPage(viewModel);
        // None performs no navigation but still reaches the popup close and ExecuteOnYes below.
        switch (viewModel.QuestType)
        {
            case QuestType.None:
                break;
            case QuestType.Newbie:
                // A pending raid is discarded before each navigation.
                CheckAndClearRaid();
                Publish(new OpenNewbieQuestCommand());
                break;
            case QuestType.SPMission:
                
                CheckAndClearRaid();
                // AfterShow receives the shown screen's view model, casts it and opens the SP
                // mission view on it.
                Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(QuestSPMissionViewModel),
                    AfterShow = (model) =>
                    {
                        ((QuestSPMissionViewModel)model).ExecuteOpenQuestSPMission();
                    }
                });
                
                break;
            case QuestType.Achievement:
                
                CheckAndClearRaid();
                // This opens the same screen as SPMission; only the AfterShow call differs,
                // opening achievements instead.
                Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(QuestSPMissionViewModel),
                    AfterShow = (model) =>
                    {
                        ((QuestSPMissionViewModel)model).ExecuteOpenQuestAchivement();
                    }
                });
                
                break;
            default:
                // An unknown type throws before the popup is closed and before ExecuteOnYes, so
                // the popup stays open.
                throw new ArgumentOutOfRangeException();
        }

        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(ClearQuestViewModel)
        });

        viewModel.ExecuteOnYes();
    }


    /// <summary>
    /// Kills the user's unconfirmed raid through UserRaidService, then nulls RaidService.newRaid so
    /// a repeat call finds null and skips.
    /// </summary>
    private void CheckAndClearRaid()
    {
        if(Service<RaidService>.Instance.newRaid != null)
        {
            Service<UserRaidService>.Instance.KillMyUnconfirmRaid();
            Service<RaidService>.Instance.newRaid = null;
        }
    }
}
