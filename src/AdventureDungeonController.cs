/*
 * Drives the dungeon list screen: LoadDataDungeons starts LoadComponents, which fills
 * viewModel.Dungeons from DungeonService and then signals LoadDungeonsDone through
 * ExecuteLoadDungeonsDone. LoadDungeonsDone starts a one-second timer that calls UpdateData, which
 * refreshes each dungeon's open state, countdown and sort Index, and also tracks the current and
 * upcoming X2 event schedules. Selecting a dungeon or loading the screen triggers
 * WaitLoadDungeonDetail, which fills the schedule text, enemy icons and rewards for the current
 * difficulty. GoToDungeon checks the selection, offers an opening ticket for a closed dungeon, and
 * then hands off to the battle deck screen. The static Last* fields survive screen reloads so the
 * last entered dungeon is selected again.
 */
using Pathfinding.Serialization.JsonFx;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

public class AdventureDungeonController : AdventureDungeonControllerBase
{
    /// <summary>
    /// Master id of the last dungeon that passed GoToDungeon's selection check. LoadComponents
    /// reselects it on the next load. While it is 0 or matches no listed dungeon, LoadComponents
    /// falls back to the dungeon whose Index is 0.
    /// </summary>
    public static long LastMasterDungeon = 0;
    /// <summary>
    /// Written by GoToDungeon together with LastMasterDungeon and LastRewardType; nothing in this
    /// class reads them back.
    /// </summary>
    public static DungeonType LastDungeonType;
    public static DungeonRewardType LastRewardType;
    public static int LastTab;
    /// <summary>
    /// Disposes the previous load subscription before starting a new one, so repeated loads do not
    /// leave an earlier LoadComponents run attached to the same view model.
    /// </summary>
    public override void LoadDataDungeons(AdventureDungeonViewModel viewModel)
    {
        base.LoadDataDungeons(viewModel);
        Utilities.Dispose(viewModel.LoadComponentsDisposable);
        // The false argument makes the observable signal only completion, not each yield. Both
        // callbacks are empty because LoadComponents reports its progress through view model
        // commands.
        viewModel.LoadComponentsDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel), false).Subscribe(i =>
        {
        }, () =>
        {
        });
    }

    /// <summary>
    /// Reached after LoadComponents has built the list. UpdateData runs once immediately so open
    /// states and countdowns are correct before the first tick, then once every 1000 ms. Any
    /// earlier AutoUpdate is disposed first so only one timer drives this view model.
    /// </summary>
    public override void LoadDungeonsDone(AdventureDungeonViewModel viewModel)
    {
        base.LoadDungeonsDone(viewModel);
        if (viewModel.AutoUpdate != null)
            viewModel.AutoUpdate.Dispose();
        this.UpdateData(viewModel);
        viewModel.AutoUpdate = Observable.Interval(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
        {
            this.UpdateData(viewModel);
        });
        // Closes the waiting popup that LoadComponents opened at its start.
        this.Publish(new CloseWaitingPopupCommand());
    }

    /// <summary>
    /// Uses the same dispose-then-restart pattern as LoadDataDungeons, so a fast change of
    /// selection or difficulty does not leave two detail loads writing to the Enemies and Rewards
    /// lists.
    /// </summary>
    public override void LoadDungeonDetail(AdventureDungeonViewModel viewModel)
    {
        base.LoadDungeonDetail(viewModel);
        Utilities.Dispose(viewModel.LoadDetailDisposable);
        viewModel.LoadDetailDisposable = Observable.FromCoroutine(() => this.WaitLoadDungeonDetail(viewModel), false).Subscribe(i =>
        {
        }, () =>
        {
        });
    }


    /// <summary>
    /// Offers only the first ticket from GetTicketX2. An empty list logs an error and shows an
    /// alert instead of the ticket dialog.
    /// </summary>
    public override void BuyX2Event(AdventureDungeonViewModel viewModel)
    {
        base.BuyX2Event(viewModel);
        List<MasterTicket> allTicket = Service<TicketService>.Instance.GetTicketX2();
        if (allTicket.Count > 0)
        {
            MasterTicket ticket = allTicket[0];

            ShowDialogUseTicketX2(viewModel, ticket);
        }
        else
        {
            Debug.LogError("No ticket found");
            Publish(new OpenAlertPopupCommand()
            {
                Content = Localize.Get("NoTicketX2EventFound")
            });
        }
    }

    /// <summary>
    /// Stops with an alert when nothing is selected. Otherwise it records the selection in the
    /// static Last* fields before any further check, so a later reload reselects this dungeon even
    /// if entry is refused below.
    /// </summary>
    public override void GoToDungeon(AdventureDungeonViewModel viewModel)
    {
        base.GoToDungeon(viewModel);
        if (viewModel.CurrentDungeon == null || viewModel.CurrentDungeon.UserDungeon == null)
        {
            this.Publish(new OpenAlertPopupCommand()
            {
                Content = Localize.Get("PleaseChooseDungeon")
            });
            return;
        }
        UserDungeon userDungeon = viewModel.CurrentDungeon.UserDungeon;
        LastMasterDungeon = userDungeon.MasterId;
        LastDungeonType = viewModel.DungeonType;
        LastRewardType = viewModel.DungeonRewardType;

        UserDungeonSchedule currentSchedule = null;
        // A dungeon that is not valid right now can still be entered by spending a ticket. The
        // first ticket whose ExceptDungeons does not list this master id opens the ticket dialog,
        // and the method returns.
        if (!userDungeon.IsValidNow(ref currentSchedule))
        {
            var master = userDungeon.Master;
            var list = Service<TicketService>.Instance.GetTicketForDungeon(master.Type, master.EventType);
            if (list.Count > 0)
            {
                foreach (var ticket in list)
                {
                    if (!ticket.ExceptDungeons.Contains(master.Id))
                    {
                        ShowDialogUseTicketOpen(viewModel, ticket);
                        return;
                    }
                }

            }
            {
                Publish(new OpenAlertPopupCommand()
                {
                    Content = Localize.Get("NoTicketOpenDungeonFound")
                });
                return;
            }
        }
        var user = Service<UserInfoService>.Instance.UserInfo;
        bool isTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Dungeon);
        // The full hero and equipment box checks are skipped while the dungeon tutorial runs.
        // Outside it, a true result from either CheckFullbox stops entry.
        if (!isTutorial)
        {
            if (Service<HeroService>.Instance.CheckFullbox())
                return;
            if (Service<EquipService>.Instance.CheckFullbox())
                return;
        }

        RunGotoDungeon(viewModel, viewModel.CurrentDungeon);
    }

    /// <summary>
    /// Builds the battle entry as an action and gives ConversationManager.OnCheckDungeonTop the
    /// first chance to handle it for this master id. This method runs battleAction itself only when
    /// that call returns false.
    /// </summary>
    private void RunGotoDungeon(AdventureDungeonViewModel viewModel, DungeonViewModel dungeon)
    {
        if (dungeon == null)
            return;
        MasterDungeon master = dungeon.UserDungeon.Master;
        if (master == null)
            return;

        Action battleAction = () =>
        {
            // The stage comes from the dungeon parameter, but the battle input below reads
            // viewModel.CurrentDungeon when the action runs. Callers pass CurrentDungeon, so both
            // refer to the same dungeon unless the selection changes before a deferred run. A
            // difficulty with no stage makes the action do nothing.
            var masterDungeonStage = dungeon.UserDungeon.Master.GetDungeonByDifficultyType(viewModel.DifficultyType);
            if (masterDungeonStage == null)
                return;

            BattleManager.Instance.InputBattleDungeon(viewModel.CurrentDungeon.UserDungeon, viewModel.CurrentDungeon.DungeonSchedule, viewModel.DifficultyType, masterDungeonStage);

            // Configures the shared deck service for a dungeon battle, starting at deck index 0
            // without review mode, before the deck screen opens and reads it.
            Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleDungeon;
            Service<UserBattleDeckService>.Instance.Index = 0;
            Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;

            // The stamina shown on the deck screen is copied from the stage's RequireStamina once
            // the screen's view model is created.
            this.Publish(new OpenScreenCommand()
            {
                ContentType = typeof(HeroBattleDeckPrepareViewModel),
                OnCreatedViewModel = vm =>
                {
                    var battleDeckViewModel = vm as HeroBattleDeckPrepareViewModel;
                    if (battleDeckViewModel != null)
                    {
                        battleDeckViewModel.Stamina = masterDungeonStage.RequireStamina;
                    }
                }
            });
        };

        if (!Singleton<ConversationManager>.Instance.OnCheckDungeonTop(master.Id, battleAction))
        {
            battleAction();
        }
    }

    /// <summary>
    /// Called through each DungeonViewModel's SelectDungeon subscription. Picking a different
    /// dungeon deselects the old one and reloads the detail. Picking the already current dungeon
    /// changes nothing beyond reassigning it.
    /// </summary>
    private void SelectDungeon(AdventureDungeonViewModel viewModel, DungeonViewModel dungeon)
    {
        bool needUpdateNewDifficulty = false;
        Debug.LogWarning("UserDungeon: " + dungeon.UserDungeon.Id + ", Master: " + dungeon.UserDungeon.MasterId);
        if (viewModel.CurrentDungeon == null)
            needUpdateNewDifficulty = true;
        else if (viewModel.CurrentDungeon != null && viewModel.CurrentDungeon != dungeon)
        {
            viewModel.CurrentDungeon.IsSelected = false;
            needUpdateNewDifficulty = true;
        }

        viewModel.CurrentDungeon = dungeon;
        if (needUpdateNewDifficulty && viewModel.CurrentDungeon != null)
        {
            // Keeps the chosen difficulty when the new dungeon offers it; otherwise it switches to
            // the difficulty of the first entry in Master.Dungeons. For example, Hard selected and
            // a new dungeon offering only Normal gives Dungeons[0].Difficulty. Master.Dungeons
            // must not be empty here, or indexing [0] throws.
            var dungeonItems = viewModel.CurrentDungeon.UserDungeon.Master.Dungeons;
            var dungeonItemFilter = dungeonItems.FirstOrDefault(x => x.Difficulty == viewModel.DifficultyType);
            if (dungeonItemFilter == null)
            {
                viewModel.DifficultyType = dungeonItems[0].Difficulty;
            }
            viewModel.ExecuteLoadDungeonDetail();
        }

    }

    /// <summary>
    /// Opens the waiting popup, which LoadDungeonsDone closes, and clears the list, then waits a
    /// frame before rebuilding. An Event dungeon type takes precedence. Otherwise the reward type
    /// picks the source: Material uses GetAllInTime, Strengthen uses GetDailyStrengthen, and any
    /// other value uses GetDailyMaterial.
    /// </summary>
    private IEnumerator LoadComponents(AdventureDungeonViewModel viewModel)
    {
        this.Publish(new OpenWaitingPopupCommand());
        viewModel.Dungeons.ClearListViewModel();
        yield return new WaitForEndOfFrame();
        List<UserDungeon> dungeons = new List<UserDungeon>();
        if (viewModel.DungeonType == DungeonType.Event)
        {
            dungeons.AddRange(Service<DungeonService>.Instance.GetEvent());
        }
        else if (viewModel.DungeonRewardType == DungeonRewardType.Material)
        {
            dungeons.AddRange(Service<DungeonService>.Instance.GetAllInTime());
        }
        else if (viewModel.DungeonRewardType == DungeonRewardType.Strengthen)
        {
            dungeons.AddRange(Service<DungeonService>.Instance.GetDailyStrengthen());
        }
        else
        {
            dungeons.AddRange(Service<DungeonService>.Instance.GetDailyMaterial());
        }
        // Tutorial dungeons stay in the list only while the dungeon tutorial is running and not
        // yet finished; in every other case they are removed.
        var isTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Dungeon)
          && !Service<TutorialService>.Instance.IsFinish(TutorialDefine.Dungeon);
        if (!isTutorial)
        {
            dungeons.RemoveAll(x => Service<TutorialService>.Instance.IsTutorialDungeon(x.MasterId));
        }
        for (int i = 0; i < dungeons.Count; i++)
        {
            var dungeon = dungeons[i];
            UserDungeonSchedule currentSchedule = null;
            // With ShowOpenOnly set, dungeons not valid right now are skipped. Index is the
            // position in the unfiltered source list, so it can have gaps: if source entries 0 and
            // 2 are open and 1 is not, the indices are 0 and 2. UpdateData later rewrites every
            // Index from the sorted order.
            if (!viewModel.ShowOpenOnly || dungeon.IsValidNow(ref currentSchedule))
            {
                var dungeonViewModel = this.CreateViewModel<DungeonViewModel>();
                viewModel.Dungeons.Add(dungeonViewModel);
                dungeonViewModel.UserDungeon = dungeon;

                // Content and Description both start from the master's Descrition; UpdateData then
                // overwrites Content with the limit or ticket text on every tick.
                dungeonViewModel.Content = dungeon.Master.Descrition;
                dungeonViewModel.Name = dungeon.Master.Name;
                dungeonViewModel.RewardType = dungeon.Master.RewardType;
                dungeonViewModel.Description = dungeon.Master.Descrition;
                dungeonViewModel.Image = dungeon.Master.Banner;

                // Each item's selection command is routed back to this controller. The sender is
                // cast to DungeonViewModel, so the command must be raised by the item itself.
                dungeonViewModel.SelectDungeon.Subscribe(a =>
                {
                    SelectDungeon(viewModel, (DungeonViewModel)a.Sender);
                });
                dungeonViewModel.Index = i;
            }
        }
        // Frame waits separate building the list, the done signal and the reselection, so each
        // step runs on its own frame.
        yield return new WaitForEndOfFrame();
        viewModel.ExecuteLoadDungeonsDone();
        yield return new WaitForEndOfFrame();
        // Prefers the last entered dungeon and otherwise the one whose Index is 0. By this point
        // the Index values may already have been rewritten by UpdateData, which LoadDungeonsDone
        // runs immediately.
        var currentDungeon = viewModel.Dungeons.FirstOrDefault(x => x.UserDungeon.MasterId == AdventureDungeonController.LastMasterDungeon);
        if (currentDungeon == null)
        {
            currentDungeon = viewModel.Dungeons.FirstOrDefault(x => x.Index == 0);
        }
        if (currentDungeon != null)
        {
            viewModel.CurrentDungeon = currentDungeon;
            // Uses the same difficulty fallback as SelectDungeon. It then marks the item selected,
            // loads its detail and scrolls to its Index.
            var dungeonsItem = viewModel.CurrentDungeon.UserDungeon.Master.Dungeons;
            var dungeonItemFilter = dungeonsItem.FirstOrDefault(x => x.Difficulty == viewModel.DifficultyType);
            if (dungeonItemFilter == null)
            {
                viewModel.DifficultyType = dungeonsItem[0].Difficulty;
            }
            viewModel.CurrentDungeon.IsSelected = true;
            viewModel.ExecuteLoadDungeonDetail();
            viewModel.ExecuteScrollDungeonToIndex(currentDungeon.Index);
        }
        else
        {
            // When the list is empty, the detail area is cleared so no text, rewards or enemies
            // from an earlier dungeon type remain.
            viewModel.Content = string.Empty;
            viewModel.CurrentDungeon = null;
            viewModel.Rewards.ClearListViewModel();
            viewModel.Enemies.ClearListViewModel();
            viewModel.ExecuteScrollDungeonToIndex(0);
        }
    }

    /// <summary>
    /// Requires a non-null CurrentDungeon. Enemies, rewards and text are cleared first, so a
    /// difficulty with no stage leaves an empty detail panel.
    /// </summary>
    private IEnumerator WaitLoadDungeonDetail(AdventureDungeonViewModel viewModel)
    {
        //clear hero icon
        viewModel.Enemies.ClearListViewModel();
        viewModel.Rewards.ClearListViewModel();
        viewModel.Content = string.Empty;
        var masterDungeonStage = viewModel.CurrentDungeon.UserDungeon.Master.GetDungeonByDifficultyType(viewModel.DifficultyType);
        if (masterDungeonStage == null)
            yield break;
        string contentTime = string.Empty;
        var schedules = viewModel.CurrentDungeon.UserDungeon.Master.Schedules;
        // Builds one localized line per master schedule, with the day enum's name used as a
        // localization key, and joins the lines with newlines but no trailing newline. For
        // example, two schedules give "line1\nline2".
        for (int i = 0; i < schedules.Count; i++)
        {
            var schedule = schedules[i];

            contentTime += string.Format(Localize.Get("AdventureDungeon_FormatTimeFromTo"),
                Localize.Get(schedule.Day.ToString()),
                schedule.StartTime,
                schedule.EndTime);
            if (i < schedules.Count - 1)
            {
                contentTime += "\n";
            }
        }
        viewModel.Content = contentTime;

        //load enemies 
        HashSet<KeyValuePair<long, RarityType>> allEnemies = new HashSet<KeyValuePair<long, RarityType>>();

        // Enemies are deduplicated across all waves by the (EnemyId, Rarity) pair. The same enemy
        // at two rarities gets two icons, and the icon's level comes from the first wave where
        // that pair appears.
        foreach (var masterWave in masterDungeonStage.AllWaves)
        {
            foreach (var enemyOfWave in masterWave.Enemies)
            {
                KeyValuePair<long, RarityType> temp = new KeyValuePair<long, RarityType>(enemyOfWave.EnemyId, enemyOfWave.Rarity);
                if (!allEnemies.Contains(temp))
                {
                    allEnemies.Add(temp);
                    var masterEnemy = DataService<long, MasterData>.Instance.Get<MasterEnemy>(enemyOfWave.EnemyId);
                    var heroIcon = this.CreateViewModel<EnemyIconViewModel>();
                    var hero = new HeroEnemy();
                    hero.Level = enemyOfWave.Level;
                    hero.Id = 0;
                    hero.MasterId = enemyOfWave.EnemyId;
                    hero.Rarity = enemyOfWave.Rarity;
                    // The rarity shown is replaced by the one on the matching attribute entry when
                    // GetAttrs finds one; otherwise the wave's rarity is kept.
                    var statBase = masterEnemy.GetAttrs(enemyOfWave.Rarity);
                    if (statBase != null)
                    {
                        hero.Rarity = statBase.Rarity;
                    }
                    // The icon is added to the list before its Hero is set and
                    // ExecuteOnInitMasterEnemyIcon initializes it from that hero.
                    viewModel.Enemies.Add(heroIcon);
                    heroIcon.Hero = hero;
                    heroIcon.ExecuteOnInitMasterEnemyIcon();
                }
            }
        }

        //load drops
        List<MasterReward> all = new List<MasterReward>();
        // All four drop tables are merged in order before deduplication, so when entries repeat,
        // the first table's entry is the one that survives.
        all.AddRange(masterDungeonStage.DropRewards);
        all.AddRange(masterDungeonStage.DropRewards2);
        all.AddRange(masterDungeonStage.DropRewards3);
        all.AddRange(masterDungeonStage.DropRewards4);
        var listNotSame = GetDistinctList(all);

        foreach (var reward in listNotSame)
        {
            var model = this.CreateViewModel<MissionRewardViewModel>();
            viewModel.Rewards.Add(model);
            model.Reward = reward;
        }


    }

    /// <summary>
    /// Runs on every timer tick and after ticket use. For each dungeon it sets one of three states:
    /// open by schedule, open by ticket, or closed with a countdown to the next opening. It then
    /// re-sorts the list and rewrites the Index values.
    /// </summary>
    private void UpdateData(AdventureDungeonViewModel viewModel)
    {
        UpdateEventX2(viewModel);

        var now = TimeHelper.GetDateTime();
        var nowInMilis = now.TimeOfDay.TotalMilliseconds;

        foreach (var dungeonViewModel in viewModel.Dungeons)
        {

            bool isOpening = false;
            var userDungeon = dungeonViewModel.UserDungeon;
            UserDungeonSchedule currentUserSchedule = null;
            if (userDungeon.IsValidNow(ref currentUserSchedule))
            {
                if (currentUserSchedule != null)
                {
                    // Links the user schedule to its master schedule through ScheduleId. If none
                    // matches, the mismatch is logged and isOpening stays false, so the dungeon is
                    // shown as closed.
                    var currentSchedule = userDungeon.Master.Schedules.FirstOrDefault(x => x.ScheduleId == currentUserSchedule.MasterId);
                    if (currentSchedule != null)
                    {
                        isOpening = true;

                        dungeonViewModel.DungeonSchedule = currentSchedule;
                        dungeonViewModel.TimeRatio = GetTimeRatioNow(currentSchedule, nowInMilis);
                        dungeonViewModel.IsOpening = true;

                        var sche = currentUserSchedule;
                        // A limited schedule shows its used and allowed counts, such as "(3/5)";
                        // an unlimited one shows the localized Unlimited text.
                        string limitStr = !currentSchedule.Limit ? Localize.Get("Unlimited") : string.Format("({0}/{1})", sche.CurrentTimes, currentSchedule.LimitNumber);
                        long endTime = TimeHelper.GetTimeInDayByString(currentSchedule.EndTime);
                        double now1 = nowInMilis;
                        // Time is the number of milliseconds left until the schedule's end time
                        // today. For example, an end of 64,800,000 and now at 61,200,000 gives
                        // 3,600,000.
                        double nowEndDay = (double)endTime - now1;
                        dungeonViewModel.Time = (long)nowEndDay;
                        dungeonViewModel.Content = "  |  " + limitStr;
                    }
                    else
                    {
                        Debug.LogError("something wrong: " + JsonWriter.Serialize(currentUserSchedule) + "\n" + JsonWriter.Serialize(userDungeon));
                    }

                }
                else if (userDungeon.IsOpenedByTicket)
                {
                    isOpening = true;

                    dungeonViewModel.DungeonSchedule = null;
                    dungeonViewModel.IsOpening = true;
                    long startOpendTime = userDungeon.StartOpenedByTicketTime;
                    long endOpendTime = userDungeon.EndOpendByTicketTime;
                    long miliCurrentTime = TimeHelper.CurrentTimeStamp();
                    long totalTime = endOpendTime - startOpendTime;
                    long timeLeft = endOpendTime - miliCurrentTime;

                    dungeonViewModel.Time = timeLeft;
                    dungeonViewModel.Content = "  |  " + Localize.Get("Ticket");
                    dungeonViewModel.TimeRatio = (float)timeLeft / (float)totalTime;
                }
            }

            // A closed dungeon shows a full ratio and counts down to its next valid schedule. If
            // there is no next schedule, Time stays at GameDefine.MAX_TICK.
            if (!isOpening)
            {
                dungeonViewModel.DungeonSchedule = null;
                dungeonViewModel.IsOpening = false;
                dungeonViewModel.TimeRatio = 1;

                //update time remaining
                var nextValidSchedule = userDungeon.NextValidSchedule;
                currentUserSchedule = nextValidSchedule.Key;
                long time = GameDefine.MAX_TICK;

                if (currentUserSchedule != null)
                {
                    var currentSchedule = nextValidSchedule.Value;
                    if (currentSchedule != null)
                    {
                        long startTime = TimeHelper.GetTimeInDayByString(currentSchedule.StartTime);
                        // A start on any other weekday adds exactly one MILISECOND_IN_DAY. For
                        // example, a start of 36,000,000 tomorrow with now at 79,200,000 gives
                        // 36,000,000 + MILISECOND_IN_DAY − 79,200,000.
                        if (currentSchedule.Day != now.DayOfWeek)
                        {
                            startTime += TimeHelper.MILISECOND_IN_DAY;
                        }
                        double now2 = nowInMilis;
                        double nowToStart = startTime - now2;
                        time = (long)nowToStart;
                    }
                }
                dungeonViewModel.Time = time;
                dungeonViewModel.Content = string.Empty;
            }
        }

        // Sorts a copy, so viewModel.Dungeons keeps its order and only the Index values change.
        // The keys in order are: open before closed; among open dungeons, event specials first,
        // then ascending RewardType; then ascending Time; then MinSchedule; then master Id, which
        // makes ties deterministic.
        var sortDungeons = viewModel.Dungeons.ToList();
        sortDungeons.Sort((d1, d2) =>
        {
            var master1 = d1.UserDungeon.Master;
            var master2 = d2.UserDungeon.Master;
            // bool.CompareTo ranks true above false, so the negation puts open dungeons first. The
            // same negation puts event specials first below.
            int result = -d1.IsOpening.CompareTo(d2.IsOpening);
            if (result == 0)
            {
                if (d1.IsOpening)
                {
                    //Event Specials dungeon must on top
                    result = -(master1.IsEventSpecial.CompareTo(master2.IsEventSpecial));
                    if (result == 0)
                    {
                        result = ((int)master1.RewardType).CompareTo((int)master2.RewardType);
                    }
                }
                if (result == 0)
                {
                    result = d1.Time.CompareTo(d2.Time);
                }
            }

            if (result == 0)
            {
                var schedule1 = master1.MinSchedule;
                var schedule2 = master2.MinSchedule;

                if (schedule1 != null && schedule2 != null)
                {
                    result = schedule1.CompareTo(schedule2);
                }
            }

            if (result == 0)
            {
                result = master1.Id.CompareTo(master2.Id);
            }
            return result;
        });

        // During the unfinished dungeon tutorial, the tutorial dungeon gets Index 0 and every
        // other dungeon gets its sorted position plus one. For example, if the tutorial dungeon
        // sorts third, the indices are 1, 2, 0, 4 and no item gets 3. Outside the tutorial, Index
        // equals the sorted position.
        var tutDungeonMasterId = Service<TutorialService>.Instance.GetTutorialDungeon();
        var isTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Dungeon)
            && !Service<TutorialService>.Instance.IsFinish(TutorialDefine.Dungeon);
        for (int i = 0; i < sortDungeons.Count; i++)
        {
            var item = sortDungeons[i];
            if (isTutorial)
            {
                if (item.UserDungeon.MasterId == tutDungeonMasterId)
                {
                    sortDungeons[i].Index = 0;
                }
                else
                {
                    sortDungeons[i].Index = i + 1;
                }
            }
            else
            {
                sortDungeons[i].Index = i;
            }
        }
        // Invoked only after every Index has been rewritten.
        viewModel.ExecuteRefreshDungeonOrder();

    }

    /// <summary>
    /// Drops the stored current X2 schedule once it is no longer valid. It then looks among today's
    /// schedules of currently valid X2 events for one whose time window strictly contains now and
    /// whose event date range contains the current timestamp.
    /// </summary>
    private void UpdateCurrentX2Event(AdventureDungeonViewModel viewModel)
    {
        var current = viewModel.Current2EventSchedule;
        if (current != null)
        {
            if (!current.IsValidNow())
            {
                viewModel.Current2EventSchedule = null;
            }
        }
        if (viewModel.Current2EventSchedule == null)
        {
            var dayOfWeek = TimeManager.GetServerTime().DayOfWeek;
            long nowInMilis = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;
            var allEvents = Service<DungeonService>.Instance.GetAllX2Event().Where(x => x.IsValidNow()).ToList();
            Dictionary<DungeonSchedule, MasterDungeonX2Event> dicValid = new Dictionary<DungeonSchedule, MasterDungeonX2Event>();
            foreach (var item in allEvents)
            {
                foreach (var schedule in item.Schedules.Where(schedule => schedule.Day == dayOfWeek))
                {
                    // Dictionary.Add throws on a key already present, so a schedule equal to one
                    // added from another event raises an exception here.
                    dicValid.Add(schedule, item);
                }
            }
            var schedules = dicValid.Keys.ToList();
            if (schedules.Count > 0)
            {
                // Schedules are tried in order of their StartTime text, compared ordinally and
                // ignoring case, and the first match wins.
                schedules.Sort((s1, s2) => string.Compare(s1.StartTime, s2.StartTime, StringComparison.OrdinalIgnoreCase));
                foreach (var schedule in schedules)
                {
                    long startTime = TimeHelper.GetTimeInDayByString(schedule.StartTime);
                    long endTime = TimeHelper.GetTimeInDayByString(schedule.EndTime);
                    long now = (long)(TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds);
                    // Both bounds are strict, so a schedule does not count as current at exactly
                    // its start or end millisecond.
                    if (now > startTime && now < endTime)
                    {
                        var masterEvent = dicValid[schedule];
                        long intEvent = TimeHelper.CurrentTimeStamp();
                        if (masterEvent.FromDate <= intEvent && intEvent <= masterEvent.ToDate)
                        {
                            viewModel.Current2EventSchedule = schedule;
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Promotes the stored next X2 schedule to current once it becomes valid and clears it, so the
    /// search below runs again in the same call.
    /// </summary>
    private void UpdateNextX2Event(AdventureDungeonViewModel viewModel)
    {
        var current = viewModel.NextX2EventSchedule;
        if (current != null)
        {
            if (current.IsValidNow())
            {
                viewModel.Current2EventSchedule = current;
                viewModel.NextX2EventSchedule = null;
            }
        }
        if (viewModel.NextX2EventSchedule == null)
        {
            var dayOfWeek = TimeManager.GetServerTime().DayOfWeek;
            long nowInMilis = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;
            var allEvents = Service<DungeonService>.Instance.GetAllX2Event().Where(x => x.IsValidNow()).ToList();
            Dictionary<DungeonSchedule, MasterDungeonX2Event> dicValid = new Dictionary<DungeonSchedule, MasterDungeonX2Event>();
            foreach (var item in allEvents)
            {
                foreach (var schedule in item.Schedules.Where(schedule => schedule.Day == dayOfWeek))
                {
                    dicValid.Add(schedule, item);
                }
            }

            long next2Hour = 2 * TimeHelper.MILISECOND_IN_HOUR;
            long currentEvent = TimeHelper.CurrentTimeStamp();

            var schedules = dicValid.Keys.ToList();
            if (schedules.Count > 0)
            {
                schedules.Sort((s1, s2) => string.Compare(s1.StartTime, s2.StartTime, StringComparison.OrdinalIgnoreCase));
                foreach (var schedule in schedules)
                {
                    long startTime = TimeHelper.GetTimeInDayByString(schedule.StartTime);
                    long now = nowInMilis;
                    // A schedule qualifies only if it starts later today within 2 ×
                    // MILISECOND_IN_HOUR of now. For example, now at 13:00 accepts a 14:30 start
                    // but not a 15:30 one. Its event's FromDate and ToDate must also contain the
                    // current timestamp.
                    if (now < startTime)
                    {
                        if (startTime - now <= next2Hour)
                        {
                            var masterEvent = dicValid[schedule];
                            if (masterEvent.FromDate <= currentEvent && currentEvent <= masterEvent.ToDate)
                            {
                                viewModel.NextX2EventSchedule = schedule;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Acts only when the dungeon data is not already in an X2 event. The break leaves only the
    /// inner schedule loop, so later events in allEvents can still call SetupSchedule with their
    /// own matching schedule.
    /// </summary>
    private void UpdateCurrentX2Ticket(AdventureDungeonViewModel viewModel)
    {
        var dungeonData = Service<DungeonService>.Instance.GetDungeonData();
        //Sometimes we need to update the dungeon's data on time
        if (!dungeonData.IsInX2EventNow())
        {
            var dayOfWeek = TimeManager.GetServerTime().DayOfWeek;
            long nowInMilis = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;
            var allEvents = Service<DungeonService>.Instance.GetAllX2Event().Where(x => x.IsValidNow()).ToList();
            foreach (var item in allEvents)
            {
                foreach (var schedule in item.Schedules.Where(schedule => schedule.Day == dayOfWeek))
                {
                    long startTime = TimeHelper.GetTimeInDayByString(schedule.StartTime);
                    long endTime = TimeHelper.GetTimeInDayByString(schedule.EndTime);
                    // Unlike UpdateCurrentX2Event, both bounds are inclusive here.
                    if (startTime <= nowInMilis && nowInMilis <= endTime)
                    {
                        dungeonData.SetupSchedule(schedule);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Updates the next schedule before the current one, so a next schedule that has just become
    /// valid is promoted before UpdateCurrentX2Event checks it.
    /// </summary>
    private void UpdateEventX2(AdventureDungeonViewModel viewModel)
    {
        UpdateNextX2Event(viewModel);
        UpdateCurrentX2Event(viewModel);
    }

    /// <summary>
    /// After the popup shows, it is filled with two choices, using one or two of this ticket, and
    /// the first choice is preselected. Yes passes the chosen count to CheckBuyX2Event.
    /// </summary>
    private void ShowDialogUseTicketX2(AdventureDungeonViewModel viewModel, MasterTicket masterTicket)
    {
        this.Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupMoneyUseViewModel),
            AfterShow = (vm) =>
            {
                var popup = vm as PopupMoneyUseViewModel;
                if (popup != null)
                {
                    while (popup.Tickets.Count > 0)
                    {
                        popup.Tickets.RemoveAt(0);
                    }
                    popup.Tickets.Clear();

                    string message = string.Format(Localize.Get("CurrentTicketNumber"), Service<TicketService>.Instance.GetTicketNumber(masterTicket.Id))
                            + "\n" + Localize.Get("OpenEventByTicketMessage");
                    popup.Title = Localize.Get("OpenEventByTicketTitle");
                    popup.Message = message;
                    popup.CallbackYes = (select) =>
                    {
                        CheckBuyX2Event(viewModel, masterTicket, select.Number);
                    };
                    popup.CallbackNo = null;
                    popup.TextNo = Localize.Get("NO_BUTTON");
                    popup.TextYes = Localize.Get("Use");

                    var moneyUse = this.CreateViewModel<MoneyInUseViewModel>();
                    moneyUse.ItemId = masterTicket.Id;
                    moneyUse.Number = 1;
                    moneyUse.Type = CurrencyType.Ticket;
                    // The time for n tickets is n × Minute plus (n − 1) × MinuteBonus. With Minute
                    // 30 and MinuteBonus 10, one ticket gives 30 and two give 70.
                    int timeBonus = moneyUse.Number * masterTicket.Minute + (moneyUse.Number - 1) * masterTicket.MinuteBonus;
                    moneyUse.Message = string.Format(Localize.Get("Dungeon_OpenEventX2TicketMessage"), moneyUse.Number, timeBonus);
                    moneyUse.Title = Localize.Get("TicketTitle");
                    moneyUse.Question = message;
                    popup.Tickets.Add(moneyUse);
                    moneyUse.ExecuteSelectThisTicket();

                    var moneyUse2 = this.CreateViewModel<MoneyInUseViewModel>();
                    moneyUse2.ItemId = masterTicket.Id;
                    moneyUse2.Number = 2;
                    moneyUse2.Type = CurrencyType.Ticket;
                    int timeBonus2 = moneyUse2.Number * masterTicket.Minute + (moneyUse2.Number - 1) * masterTicket.MinuteBonus;
                    moneyUse2.Message = string.Format(Localize.Get("Dungeon_OpenEventX2TicketMessage"), moneyUse2.Number, timeBonus2);
                    moneyUse2.Title = Localize.Get("TicketTitle");
                    moneyUse2.Question = message;
                    popup.Tickets.Add(moneyUse2);
                }
            }
        });
    }

    /// <summary>
    /// Follows the same layout as ShowDialogUseTicketX2 but uses the dungeon-opening texts, and Yes
    /// leads to CheckOpenDungeonByTicket.
    /// </summary>
    private void ShowDialogUseTicketOpen(AdventureDungeonViewModel viewModel, MasterTicket masterTicket)
    {
        this.Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupMoneyUseViewModel),
            AfterShow = (vm) =>
            {
                var popup = vm as PopupMoneyUseViewModel;
                if (popup != null)
                {
                    while (popup.Tickets.Count > 0)
                    {
                        popup.Tickets.RemoveAt(0);
                    }
                    popup.Tickets.Clear();

                    string message = string.Format(Localize.Get("CurrentTicketNumber"), Service<TicketService>.Instance.GetTicketNumber(masterTicket.Id))
                            + "\n" + Localize.Get("OpenDungeonByTicketMessage");
                    popup.Title = Localize.Get("OpenDungeonByTicketTitle");
                    popup.Message = message;
                    popup.CallbackYes = (select) =>
                    {
                        CheckOpenDungeonByTicket(viewModel, masterTicket, select.Number);
                    };
                    popup.CallbackNo = null;
                    popup.TextNo = Localize.Get("NO_BUTTON");
                    popup.TextYes = Localize.Get("Use");

                    var moneyUse = this.CreateViewModel<MoneyInUseViewModel>();
                    moneyUse.ItemId = masterTicket.Id;
                    moneyUse.Number = 1;
                    moneyUse.Type = CurrencyType.Ticket;
                    int timeBonus = moneyUse.Number * masterTicket.Minute + (moneyUse.Number - 1) * masterTicket.MinuteBonus;
                    moneyUse.Message = string.Format(Localize.Get("Dungeon_OpenDungeonTicketMessage"), moneyUse.Number, timeBonus);
                    moneyUse.Title = Localize.Get("TicketTitle");
                    moneyUse.Question = message;
                    popup.Tickets.Add(moneyUse);
                    moneyUse.ExecuteSelectThisTicket();

                    var moneyUse2 = this.CreateViewModel<MoneyInUseViewModel>();
                    moneyUse2.ItemId = masterTicket.Id;
                    moneyUse2.Number = 2;
                    moneyUse2.Type = CurrencyType.Ticket;
                    int timeBonus2 = moneyUse2.Number * masterTicket.Minute + (moneyUse2.Number - 1) * masterTicket.MinuteBonus;
                    moneyUse2.Message = string.Format(Localize.Get("Dungeon_OpenDungeonTicketMessage"), moneyUse2.Number, timeBonus2);
                    moneyUse2.Title = Localize.Get("TicketTitle");
                    moneyUse2.Question = message;
                    popup.Tickets.Add(moneyUse2);
                }
            }
        });
    }

    /// <summary>
    /// GetOrCreateUserTicket yields a ticket record even if the player has none, so the count check
    /// below always has a Number to compare. A shortfall shows the shop's lack-of-dungeon-ticket
    /// prompt.
    /// </summary>
    private void CheckOpenDungeonByTicket(AdventureDungeonViewModel viewModel, MasterTicket masterTicket, int requireNumber)
    {
        //Check player's ticket
        var ticket = Service<TicketService>.Instance.GetOrCreateUserTicket(masterTicket.Id);
        if (ticket.Number >= requireNumber)
        {
            RunOpenDungeonByTicket(viewModel, ticket, requireNumber);
        }
        else
        {
            Service<ShopService>.Instance.ShowLackOfDungeonTicket(CurrencyType.Ticket, masterTicket.Icon, masterTicket);
        }
    }

    /// <summary>
    /// The same count check as CheckOpenDungeonByTicket, but a shortfall uses
    /// ShopService.ShowLackOfTicket.
    /// </summary>
    private void CheckBuyX2Event(AdventureDungeonViewModel viewModel, MasterTicket masterTicket, int requireNumber)
    {
        //Check player's ticket
        var ticket = Service<TicketService>.Instance.GetOrCreateUserTicket(masterTicket.Id);
        if (ticket.Number >= requireNumber)
        {
            RunBuyX2Event(viewModel, ticket, requireNumber);
        }
        else
        {
            Service<ShopService>.Instance.ShowLackOfTicket(masterTicket);
        }
    }

    /// <summary>
    /// The dungeon is captured before the service call. On success the list is refreshed first, so
    /// the scroll uses the Index that UpdateData just assigned; the failure callback ignores its
    /// code.
    /// </summary>
    private void RunOpenDungeonByTicket(AdventureDungeonViewModel viewModel, UserTicket userTicket, int requireNumber)
    {
        var dungeon = viewModel.CurrentDungeon;
        UserDungeon userDungeon = viewModel.CurrentDungeon.UserDungeon;
        Service<DungeonService>.Instance.RunBuyOpenDungeon(userTicket, requireNumber, userDungeon,
            () =>
            {
                UpdateData(viewModel);
                viewModel.ExecuteLoadDungeonDetail();
                viewModel.ExecuteScrollDungeonToIndex(dungeon.Index);
            },
            code =>
            {
            });
    }

    /// <summary>
    /// Neither callback touches the view model here.
    /// </summary>
    private void RunBuyX2Event(AdventureDungeonViewModel viewModel, UserTicket userTicket, int requireNumber)
    {
        Service<DungeonService>.Instance.RunBuyX2Event(userTicket, requireNumber,
            () =>
            {
            },
            code =>
            {
            });
    }

    /// <summary>
    /// Returns the share of the schedule still left: 1 at the start and 0 at the end. For example,
    /// start 36,000,000, end 43,200,000 and now 39,600,000 give 1 − 3,600,000 / 7,200,000 = 0.5. A
    /// schedule whose start equals its end divides by zero in double arithmetic, giving infinity or
    /// NaN rather than an exception.
    /// </summary>
    private float GetTimeRatioNow(DungeonSchedule arg1, double nowInMilis)
    {
        long startTime = TimeHelper.GetTimeInDayByString(arg1.StartTime);
        long endTime = TimeHelper.GetTimeInDayByString(arg1.EndTime);
        double totalMilisecond = endTime - startTime;
        double nowInMilisecond = nowInMilis - startTime;
        double result = 1 - (nowInMilisecond / totalMilisecond);
        return (float)result;
    }

    /// <summary>
    /// Keeps the first reward for each combination of Type, ItemId and Rarity in source order and
    /// drops later ones, whatever else differs. Each item is compared against everything already
    /// kept, so the cost grows with the square of the list length.
    /// </summary>
    private List<MasterReward> GetDistinctList(List<MasterReward> source)
    {
        List<MasterReward> list = new List<MasterReward>();
        foreach (var item in source)
        {
            var firstItem = list.FirstOrDefault(x => x.Type.Equals(item.Type) && x.ItemId.Equals(item.ItemId) && x.Rarity.Equals(item.Rarity));
            if (firstItem == null)
            {
                list.Add(item);
            }
        }
        return list;
    }


}
