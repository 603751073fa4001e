/*
 * Tracks feature unlocks and the user's level, and runs the follow-up checks for unlocked
 * features, cleared quests and level-ups. Load caches the current level and a flattened master
 * unlock list, so it must run before HasAnimLevelUp or GetMasterUnlockFeaturesByType give useful
 * answers. Each Check handler ends by publishing its matching Done command, either at once or from
 * popup callbacks, so anything sequencing these steps waits on that command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;

public class UnlockFeatureService : Service<UnlockFeatureService>
{
    /// <summary>
    /// Level seen at Load or at the last level-up popup; it differs from the live level while a
    /// level-up is pending, and starts at zero before Load.
    /// </summary>
    private int _userLevel;

    /// <summary>
    /// Static, so callbacks registered through any instance are run by RefeshUnlockFeature in
    /// registration order.
    /// </summary>
    public static List<Action> ActionRefesh = new List<Action>();
    /// <summary>
    /// Empty until Load runs, and GetMasterUnlockFeaturesByType returns null for every type until
    /// then.
    /// </summary>
    private static List<UnlockFeatureItem> _masterUnlockFeatures = new List<UnlockFeatureItem>();

    public void RegisterActionRefesh(Action action)
    {
        // Contains uses delegate equality, so registering the same method on the same target twice
        // adds it only once.
        if (!ActionRefesh.Contains(action))
        {
            ActionRefesh.Add(action);
        }
    }

    public void Load()
    {
        _userLevel = Service<UserInfoService>.Instance.UserInfo.Level;
        _masterUnlockFeatures = GetAllUnlockFeatureData();
    }

    public List<UnlockFeatureItem> GetAllUnlockFeatureData()
    {
        List<UnlockFeatureItem> result = new List<UnlockFeatureItem>();
        List<MasterUnlockFeatures> lstFeature = DataService<long, MasterData>.Instance.GetAll<MasterUnlockFeatures>();
        // Flattens each master record's UnlockFeatures into one list in record order; duplicate
        // entries are kept.
        foreach (var item in lstFeature)
        {
            foreach (var i in item.UnlockFeatures)
            {
                result.Add(i);
            }
        }
        return result;
    }

    private static void CheckUnlockFeatureDone()
    {
        uFrameKernel.Instance.Publish(new CheckUnlockFeatureDoneCommand());
    }

    private static void RefeshUnlockFeatureDone()
    {
        uFrameKernel.Instance.Publish(new RefeshUnlockFeatureDoneCommand());
    }


    private static void CheckClearQuestDone()
    {
        uFrameKernel.Instance.Publish(new CheckClearQuestDoneCommand());
    }

    private static void CheckUserLevelUpDone()
    {
        uFrameKernel.Instance.Publish(new CheckUserLevelUpDoneCommand());
    }

    public void CheckUnlockFeature(CheckUnlockFeatureCommand command)
    {
        if (Service<TutorialService>.Instance.IsAvailableGuideFeature())
        {
            // Disables buttons, sets SkipCheckHome and closes all layers, then hands
            // Runner.UpdateUntil an AtHome condition and a callback that shows the guide at home.
            ButtonCommon.SetDisableAllButton();
            Service<HomeService>.Instance.SkipCheckHome = true;
            uFrameKernel.Instance.Publish(new CloseAllLayerCommand());
            Runner.UpdateUntil(
            () =>
            {
                return Service<HomeService>.Instance.AtHome;
            }
            , () =>
            {
                Service<TutorialService>.Instance.CheckShowGuideFeatureAtHome(null);
            });
        }

        // Published whether or not a guide was queued, and before the deferred guide is shown.
        CheckUnlockFeatureDone();
    }

    public void RefeshUnlockFeature()
    {
        // Null entries are skipped; the done command follows once every callback has returned.
        foreach (var action in ActionRefesh)
        {
            if (action != null)
            {
                action();
            }
        }
        RefeshUnlockFeatureDone();
    }

    public void CheckClearQuest(CheckClearQuestCommand command)
    {
        // While a tutorial is waiting or running, no popup opens and only the done command is
        // published.
        if (!Service<TutorialService>.Instance.IsWaitingOrRunningTutorial())
        {
            QuestCompleteData data = Service<QuestService>.Instance.GetQuestCompleteData();
            if (data != null)
            {
                // Master records are fetched before the completion data is cleared, and the popup
                // lambdas capture them.
                MasterQuest masterQuest = DataService<long, MasterData>.Instance.Get<MasterQuest>(data.QuestParentId);
                MasterQuestItem masterQuestItem = DataService<long, MasterData>.Instance.Get<MasterQuestItem>(data.QuestItemId);

                // Completion data is cleared both before the popup opens and again in AfterClose.
                Service<QuestService>.Instance.ClearQuestCompleteData(null);
                uFrameKernel.Instance.Publish(new OpenPopupCommand()
                {
                    ContentType = typeof(ClearQuestViewModel),
                    AllowBack = false,
                    OnCreatedViewModel = (model) =>
                    {
                        ClearQuestViewModel viewModel = (ClearQuestViewModel)model;
                        viewModel.QuestName = masterQuestItem.Name;
                        viewModel.QuestType = masterQuest.Type;

                        // The done command comes from the No and Yes callbacks rather than
                        // AfterClose; Yes publishes SequenceTaskKillCommand first.
                        viewModel.OnNo = () =>
                        {
                            CheckClearQuestDone();
                        };
                        viewModel.OnYes = () =>
                        {
                            uFrameKernel.Instance.Publish(new SequenceTaskKillCommand());
                            CheckClearQuestDone();
                        };
                    },
                    AfterClose = (model) =>
                    {
                        Service<QuestService>.Instance.ClearQuestCompleteData(null);
                    }
                });
                // Returns so the done command waits for the user's answer instead of being
                // published here.
                return;
            }
        }
        CheckClearQuestDone();
    }

    public bool HasAnimLevelUp()
    {
        int level = Service<UserInfoService>.Instance.UserInfo.Level;
        // Example: Load cached level 5 and the user is now 7, so this stays true until
        // CheckUserLevelUp stores 7.
        return _userLevel != level;
    }

    public void CheckUserLevelUp(CheckUserLevelUpCommand command)
    {
        if (Service<TutorialService>.Instance.IsWaitingOrRunningTutorial())
        {
            CheckUserLevelUpDone();
            return;
        }
        if (this.HasAnimLevelUp())
        {
            // Do Anim Level Up
            _userLevel = Service<UserInfoService>.Instance.UserInfo.Level;
            // The cache was updated just before this, so a second check while the popup is up
            // finds no level-up; one popup covers several levels, e.g. going from 5 to 7 shows
            // level 7, read live from UserInfo.
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(UserLevelUpViewModel),
                OnCreatedViewModel = (model) =>
                {
                    MasterSettingResource setting = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
                    UserLevelUpViewModel viewModel = (UserLevelUpViewModel)model;
                    viewModel.Type = CongratulationType.Levelup;
                    viewModel.IDImage = setting.GetImage("UserLevelUp");
                    viewModel.UserLevel = Service<UserInfoService>.Instance.UserInfo.Level;
                    viewModel.UserName = Service<UserInfoService>.Instance.UserInfo.Nickname;
                    viewModel.UserStimana = Service<UserInfoService>.Instance.UserInfo.MaxStamina;
                    viewModel.TextTitle = Localize.Get("UserLevelUp_Title");
                },
                BeforeClose = (model) =>
                {
                    AudioManager.Instance.StopAllSound();
                },
                AfterClose = (model) =>
                {
                    // After closing, the unlock check and refresh commands are published, then
                    // this handler's done command.
                    uFrameKernel.Instance.Publish(new CheckUnlockFeatureCommand());
                    uFrameKernel.Instance.Publish(new RefeshUnlockFeatureCommand());
                    CheckUserLevelUpDone();
                }
            });
        }
        else
        {
            CheckUserLevelUpDone();
        }
    }

    public bool CheckFeatureUnlockByType(UnlockFeatureType type)
    {
        // Reads the user unlock records on every call; returns false when no record matches the
        // type with IsUnlock set, including for an empty list.
        List<UserUnlockFeature> lstUserFeature = DataService<long, UserData>.Instance.GetAll<UserUnlockFeature>();
        foreach (var item in lstUserFeature)
        {
            if (item.UnlockFeature == type && item.IsUnlock)
            {
                return true;
            }
        }
        return false;
    }

    public UnlockFeatureItem GetMasterUnlockFeaturesByType(UnlockFeatureType type)
    {
        foreach (var item in _masterUnlockFeatures)
        {
            // The first match wins if several master entries share a type; returns null when none
            // match.
            if (item.Type == type)
            {
                return item;
            }
        }
        return null;
    }
}
