/*
 * Drives the adventure dungeon screen: when the screen is shown it restores the saved difficulty
 * and the last tab (or the tutorial dungeon), selects the matching tab and loads the dungeon list,
 * and when hidden it disposes the auto-update and clears the list. The view model's IsInited flag
 * stays false during that setup, so the difficulty and filter handlers skip saving and reloading
 * until setup ends. Tab buttons call ChooseType, difficulty buttons call ChooseDifficulty, and
 * selecting a dungeon fills the detail panel with difficulty buttons, stamina cost and point
 * handlers. Once a second, Update refreshes the double-reward countdowns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using DG.Tweening;
using TMPro;

public class AdventureDungeonView : AdventureDungeonViewBase
{
    /// <summary>
    /// PlayerPrefsX key under which the chosen difficulty is stored as its enum name, read back
    /// when the screen opens.
    /// </summary>
    public const string KeyDungeonDifficulty = "DungeonDifficulty";
    public ScrollRect ScrollRect;
    public TabGroup TabController;
    public GameObject Combo;
    public TextMeshProUGUI DifficultyText;
    public CanvasGroup ObjStamina;
    public TextMeshProUGUI TmpStamina;

    public GameObject BtnSkipX2Event;

    public Text NextX2EventTime;
    public GameObject NextX2Event;
    public TextMeshProUGUI CurrentX2EventTime;
    public GameObject CurrentX2Event;
    public TextMeshProUGUI CurrentX2TicketTime;
    public GameObject CurrentX2Ticket;
    public GameObject Dungeon;
    public GameObject RewardIcon;
    public GameObject[] ButtonsDifficultyType;
    public Text ContentTimeText;
    public GameObject DetailDungeon;
    public DungeonPointHandler CommonPointHandler;
    public DungeonPointHandler EventPointHandler;
    /// <summary>
    /// Smallest change in normalized scroll position that ScrollDungeonToIndexExecuted will
    /// animate; smaller jumps are left alone.
    /// </summary>
    public float scrollThreshold;
    /// <summary>
    /// Real time of the last countdown refresh in Update, used to limit refreshes to one per
    /// second.
    /// </summary>
    private float _lastTime = 0;

    public override void VisibleChanged(bool arg1)
    {
        if (arg1)
        {
            AudioManager.Instance.PlayMusicByKey("HomePage");
            this.Delay(0.5f, () =>
            {
                TutorialTriggers.Set(TutorialTrigger.ShowDungeonScreen);
            });

            // IsInited stays false until setup ends, so DifficultyTypeChanged and
            // ShowOpenOnlyChanged return early and neither save prefs nor reload the list while
            // these properties are being set.
            AdventureDungeon.IsInited = false;

            // The stored name is parsed case-insensitively, and Easy is used when no value has
            // been saved yet.
            var stringDif = PlayerPrefsX.GetString(KeyDungeonDifficulty, DifficultyType.Easy.ToString());
            var dif = (DifficultyType)Enum.Parse(typeof(DifficultyType), stringDif, true);
            AdventureDungeon.DifficultyType = dif;
            AdventureDungeon.ShowOpenOnly = false;

            // While the dungeon tutorial is running and not finished, the screen is forced onto
            // the tutorial dungeon and the Weekly/All tab, ignoring the last tab the player used.
            var tt = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Dungeon) &&
                     (!Service<TutorialService>.Instance.IsFinish(TutorialDefine.Dungeon));
            if (tt)
            {
                AdventureDungeonController.LastMasterDungeon = Service<TutorialService>.Instance.GetTutorialDungeon();
                AdventureDungeon.DungeonType = DungeonType.Weekly;
                AdventureDungeon.DungeonRewardType = DungeonRewardType.All;
            }
            else
            {
                AdventureDungeon.DungeonType = AdventureDungeonController.LastDungeonType;
                AdventureDungeon.DungeonRewardType = AdventureDungeonController.LastRewardType;
            }

            // UpdateTab switches the tab control and, through ChooseType, sets the type pair again
            // and loads the dungeon list.
            UpdateTab(AdventureDungeon.DungeonType, AdventureDungeon.DungeonRewardType);

            AdventureDungeon.IsInited = true;
            // Difficulty is assigned again now that IsInited is true, so DifficultyTypeChanged is
            // no longer skipped.
            AdventureDungeon.DifficultyType = dif;

            this.Publish(new OpenWaitingPopupCommand());
            var animLevelUp = Service<UnlockFeatureService>.Instance.HasAnimLevelUp();
            if (animLevelUp)
            {
                // When a level-up animation is pending, input is locked for 3 seconds and then
                // unlocked.
                EventSystemManager.Instance.Lock(String.Empty);
                Runner.Delay(3, () => { EventSystemManager.Instance.Unlock(String.Empty); });
            }

            // The waiting popup opened above closes after 0.2 s, and only then are the level-up,
            // quest and raid checks published.
            Runner.Delay(0.2f, () =>
            {
                this.Publish(new CloseWaitingPopupCommand());
                this.Publish(new CheckUserLevelUpCommand());
                this.Publish(new CheckClearQuestCommand());
                this.Publish(new CheckConfirmRaidCommand());
            });
        }
        else
        {
            Utilities.Dispose(AdventureDungeon.AutoUpdate);
            Utilities.ClearListViewModel(AdventureDungeon.Dungeons);
            // If the difficulty dropdown was left open, running the toggle command once closes it
            // so the screen reopens with it closed.
            if (AdventureDungeon.IsOpen) ExecuteOpenDifficultyType();
        }
    }


    public override void ContentChanged(string arg1)
    {
        ContentTimeText.text = arg1;
    }

    public override ViewBase DungeonsCreateView(ViewModel viewModel)
    {
        return InstantiateView(Dungeon, viewModel);
    }

    public override void DungeonsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override ViewBase EnemiesCreateView(ViewModel viewModel)
    {
        return InstantiateView("EnemyIconDungeon", viewModel);
    }

    public override void EnemiesRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override ViewBase RewardsCreateView(ViewModel viewModel)
    {
        return InstantiateView(RewardIcon, viewModel);
    }

    public override void RewardsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void DifficultyTypeChanged(DifficultyType arg1)
    {
        // Ignored during VisibleChanged setup; after that, each change is saved to prefs, shown as
        // a localized name, and the dropdown is hidden.
        if (!AdventureDungeon.IsInited) return;
        PlayerPrefsX.SetString(KeyDungeonDifficulty, arg1.ToString());
        DifficultyText.text = GameDefine.DifficultName(arg1);
        Combo.SetActive(false);
    }

    public override void ShowOpenOnlyChanged(bool arg1)
    {
        if (!AdventureDungeon.IsInited) return;
        AdventureDungeon.ExecuteLoadDataDungeons();
    }

    public override void OpenDifficultyTypeExecuted(OpenDifficultyTypeCommand command)
    {
        // Each call flips the open state, and the combo object follows it.
        AdventureDungeon.IsOpen = !AdventureDungeon.IsOpen;
        if (AdventureDungeon.IsOpen)
        {
            Combo.SetActive(true);
        }
        else
        {
            Combo.SetActive(false);
        }
    }

    /// <summary>
    /// With no current dungeon the detail panel is hidden. Otherwise the three difficulty buttons
    /// are all hidden and then re-shown one per difficulty the dungeon offers, and the stamina cost
    /// and point panels are set for the current difficulty.
    /// </summary>
    public override void LoadDungeonDetailExecuted(LoadDungeonDetailCommand command)
    {
        if (AdventureDungeon.CurrentDungeon == null)
        {
            DetailDungeon.SetActive(false);
            return;
        }

        DetailDungeon.SetActive(true);
        // The buttons are indexed by the difficulty's integer value, so exactly three entries are
        // required; any other count leaves them untouched and stops here.
        if (ButtonsDifficultyType.Length != 3) return;
        ButtonsDifficultyType[0].SetActive(false);
        ButtonsDifficultyType[1].SetActive(false);
        ButtonsDifficultyType[2].SetActive(false);
        var userDungeon = AdventureDungeon.CurrentDungeon.UserDungeon;
        if (userDungeon == null) return;
        foreach (var d in userDungeon.Master.Dungeons)
        {
            var idx = (int)d.Difficulty;
            ButtonsDifficultyType[idx].SetActive(true);
        }

        if (AdventureDungeon.IsOpen)
        {
            AdventureDungeon.IsOpen = false;
            Combo.SetActive(false);
        }

        var master = userDungeon.Master.Dungeons.FirstOrDefault(x => x.Difficulty == AdventureDungeon.DifficultyType);
        if (master != null && master.Master.RequireStamina > 0)
        {
            ObjStamina.alpha = 1;
            // Cost is shown as a negative number, e.g. RequireStamina 6 displays as -6; with no
            // cost the group is made transparent rather than deactivated.
            Utilities.SetText(TmpStamina, -master.Master.RequireStamina);
        }
        else
        {
            ObjStamina.alpha = 0;
            Utilities.SetText(TmpStamina, string.Empty);
        }

        var master1 = userDungeon.Master;
        if (master1 != null)
        {
            var dungeonByDifficultyType = master1.GetDungeonByDifficultyType(AdventureDungeon.DifficultyType);
            if (dungeonByDifficultyType != null)
            {
                SetActive(CommonPointHandler, dungeonByDifficultyType.CommonPoint > 0);
                CommonPointHandler.SetupCommonPoint(dungeonByDifficultyType.CommonPoint);
                if (dungeonByDifficultyType.EventPoint != null)
                {
                    // The event point panel shows when either bound of the From–To range is above
                    // zero.
                    SetActive(EventPointHandler, dungeonByDifficultyType.EventPoint.From > 0 ||
                                                dungeonByDifficultyType.EventPoint.To > 0);
                    EventPointHandler.SetupEventPoint(dungeonByDifficultyType.EventPoint.From,
                        dungeonByDifficultyType.EventPoint.To);
                }
                else
                {
                    SetActive(EventPointHandler, false);
                }
            }
        }

        ShowCurrentTicketX2();
    }

    public override void NextX2EventScheduleChanged(DungeonSchedule arg1)
    {
        base.NextX2EventScheduleChanged(arg1);
        ShowNextX2Event(arg1);
    }

    public override void Current2EventScheduleChanged(DungeonSchedule arg1)
    {
        base.Current2EventScheduleChanged(arg1);
        ShowCurrentX2Event(arg1);
    }

    public override void RefreshDungeonOrderExecuted(RefreshDungeonOrderCommand command)
    {
        base.RefreshDungeonOrderExecuted(command);
        // The list parent is deactivated and reactivated in the same call, so its children go
        // through Unity's disable and enable callbacks.
        SetActive(_DungeonsParent, false);
        SetActive(_DungeonsParent, true);
    }

    public override void ScrollDungeonToIndexExecuted(ScrollDungeonToIndexCommand command)
    {
        base.ScrollDungeonToIndexExecuted(command);
        // Returns on an empty list, which also keeps the division below from being by zero.
        if (AdventureDungeon.Dungeons.Count == 0) return;
        float argument = command.Argument;
        float count = AdventureDungeon.Dungeons.Count;
        // Maps an item index to a vertical normalized position, with 1 at the top. For example,
        // with 10 dungeons and index 4: to = 1 - (4 + 0.4) / 10 = 0.56.
        float to = 1f - (argument + argument / count) / count;
        float from = ScrollRect.verticalNormalizedPosition;

        if (Math.Abs(to - from) >= scrollThreshold)
        {
            // Tweens the scroll position over 0.4 s instead of jumping.
            DOTween.To(val => { ScrollRect.verticalNormalizedPosition = val; }, from, to, 0.4f);
        }
    }

    public override void Update()
    {
        base.Update();

        if (AdventureDungeon == null) return;
        // Real time is used, so the once-a-second countdown refresh keeps running whatever the
        // time scale.
        if (Time.realtimeSinceStartup - _lastTime >= 1)
        {
            _lastTime = Time.realtimeSinceStartup;

            // A running double-reward event takes priority; the next scheduled one is shown only
            // when none is running.
            if (AdventureDungeon.Current2EventSchedule != null)
            {
                ShowCurrentX2Event(AdventureDungeon.Current2EventSchedule);
            }
            else
            {
                ShowNextX2Event(AdventureDungeon.NextX2EventSchedule);
            }

            ShowCurrentTicketX2();
        }
    }

    private void ShowNextX2Event(DungeonSchedule arg1)
    {
        SetActive(NextX2Event, arg1 != null);

        if (arg1 != null)
        {
            // Schedule times are turned into milliseconds since midnight and compared with the
            // current time of day. For example, a 10:00 start at 09:30 leaves 1,800,000 ms, shown
            // as 1800 seconds.
            long startTimeToday = TimeHelper.GetTimeInDayByString(arg1.StartTime);
            long currentTimeToday = (long)TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds;

            long remainderTime = startTimeToday - currentTimeToday;
            var timeFormat = TimeHelper.FormatToDHMSTime(remainderTime / 1000);
            SetText(NextX2EventTime, String.Format(Localize.Get("AdventureDungeon_NextX2EventTime"), timeFormat));
        }
    }

    private void ShowCurrentTicketX2()
    {
        var data = Service<DungeonService>.Instance.GetDungeonData();
        var endTimeX2Event = data.EndTimeX2Event;
        var startTimeX2Event = data.StartTimeX2Event;
        var currentTime = TimeHelper.CurrentTimeStamp();

        // Both ends of the window are inclusive, and timestamps are in milliseconds, hence the
        // division by 1000 before formatting.
        if (startTimeX2Event <= currentTime && currentTime <= endTimeX2Event)
        {
            SetActive(CurrentX2Ticket, true);
            long remainderTime = endTimeX2Event - currentTime;
            var timeFormat = TimeHelper.FormatToDHMSTime(remainderTime / 1000);
            Utilities.SetText(CurrentX2TicketTime,
                String.Format(Localize.Get("AdventureDungeon_CurrentX2_Button"), timeFormat));
        }
        else
        {
            SetActive(CurrentX2Ticket, false);
        }
    }

    private void ShowCurrentX2Event(DungeonSchedule arg1)
    {
        SetActive(NextX2Event, arg1 != null);

        if (arg1 != null)
        {
            // Same calculation as ShowNextX2Event, but counts down to the event's end time and
            // writes into the same NextX2Event text.
            long endTimeToday = TimeHelper.GetTimeInDayByString(arg1.EndTime);
            long currentTimeToday = (long)TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds;

            long remainderTime = endTimeToday - currentTimeToday;
            var timeFormat = TimeHelper.FormatToDHMSTime(remainderTime / 1000);
            SetText(NextX2EventTime, String.Format(Localize.Get("AdventureDungeon_CurrentX2EventTime"), timeFormat));
        }
    }

    public void OnShowEventExchange()
    {
        this.Publish(new OpenPopupCommand() { ContentType = typeof(DungeonEventExchangeViewModel) });
    }

    public void OnShowCommonExchange()
    {
        this.Publish(new OpenPopupCommand() { ContentType = typeof(DungeonCommonExchangeViewModel) });
    }

    public void ChooseDifficulty(int type)
    {
        var dif = (DifficultyType)type;
        // Picking a difficulty flips the dropdown's open state, and DifficultyTypeChanged hides
        // the combo; the detail panel reloads only when a dungeon is selected.
        AdventureDungeon.IsOpen = !AdventureDungeon.IsOpen;
        AdventureDungeon.DifficultyType = dif;
        if (AdventureDungeon.CurrentDungeon != null)
            AdventureDungeon.ExecuteLoadDungeonDetail();
    }

    /// <summary>
    /// Tab index mapping: 0 is Weekly/All, 1 is Weekly/Strengthen, 2 is Weekly/Material and 3 is
    /// Event/All. The index is also saved in LastTab, and the list always reloads, even for an
    /// unmapped index.
    /// </summary>
    public void ChooseType(int type)
    {
        AdventureDungeonController.LastTab = type;
        switch (type)
        {
            case 0:
                AdventureDungeon.DungeonType = DungeonType.Weekly;
                AdventureDungeon.DungeonRewardType = DungeonRewardType.All;
                break;
            case 1:
                AdventureDungeon.DungeonType = DungeonType.Weekly;
                AdventureDungeon.DungeonRewardType = DungeonRewardType.Strengthen;
                break;
            case 2:
                AdventureDungeon.DungeonType = DungeonType.Weekly;
                AdventureDungeon.DungeonRewardType = DungeonRewardType.Material;
                break;
            case 3:
                AdventureDungeon.DungeonType = DungeonType.Event;
                AdventureDungeon.DungeonRewardType = DungeonRewardType.All;
                break;
        }

        AdventureDungeon.ExecuteLoadDataDungeons();
    }

    public void UpdateTab(DungeonType dungeonType, DungeonRewardType rewardType)
    {
        var tab = 0;

        // Inverse of ChooseType: any non-Weekly type maps to tab 3, and a Weekly reward type not
        // listed keeps tab 0.
        switch (dungeonType)
        {
            case DungeonType.Weekly:
                switch (rewardType)
                {
                    case DungeonRewardType.All:
                        tab = 0;
                        break;
                    case DungeonRewardType.Strengthen:
                        tab = 1;
                        break;
                    case DungeonRewardType.Material:
                        tab = 2;
                        break;
                }

                break;
            default:
                tab = 3;
                break;
        }

        TabController.Switch(tab.ToString());
        ChooseType(tab);
    }

    public void OnGoToMaterialList()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(MaterialListViewModel) });
    }
}
