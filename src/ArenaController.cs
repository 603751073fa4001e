using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using UniRx;

/// <summary>
/// The arena screen. It opens on the arena's session (a countdown to its end, or out of session to
/// the next one's start), the user's own standing and whether a reward waits; its list is the
/// opponents' pool or the ranking, a page of it at a time, shown NumBuffer rows a frame. The
/// rewards popup lists the grades' rewards (pool tab) or the ranking's (rank tab). A battle takes
/// the opponent the arena matches from its pool to the arena's deck, in session only.
/// </summary>
public class ArenaController : ArenaControllerBase
{
    public override void InitializeArena(ArenaViewModel viewModel)
    {
        base.InitializeArena(viewModel);
        viewModel.CurrentInfo = this.CreateViewModel<UserInfoCommonItemViewModel>();
        viewModel.CurrentTab = ArenaTabType.Pool;
        viewModel.ArenaRewardsType = ArenaRewardsType.Grade;
    }

    /// <summary>
    /// Runs each time the screen shows: the session, the user's keys and standing, the reward check
    /// and the list of the tab shown. Once the standing is in, the arena is ready.
    /// </summary>
    public override void OnInitArenaModel(ArenaViewModel viewModel)
    {
        base.OnInitArenaModel(viewModel);
        StopAll(viewModel);
        viewModel.NumberOfRetry = 0;

        Service<UserInfoService>.Instance.UpdateArenaKey();
        viewModel.ArenaKey = Service<UserInfoService>.Instance.UserInfo.ArenaKey;

        LoadSession(viewModel);

        new ArenaCheckRewardRequest().Request<ArenaCheckRewardResponse>(response =>
        {
            viewModel.IsUnlockRewardButton = response.HasReward;
        });

        new ArenaUserInfoRequest().Request<ArenaUserInfoResponse>(response =>
        {
            var user = new UserPlayerArena
            {
                UserInfo = Service<UserInfoService>.Instance.UserInfo,
                UserArena = response.UserArena,
                GuildName = response.GuildName
            };
            SetUserInfo(viewModel.CurrentInfo, user, response.Rank);
            viewModel.ExecuteOnReadyForArena();
        });

        LoadRanks(viewModel);
    }

    /// <summary>
    /// The arena tutorial waits for the arena screen to be shown.
    /// </summary>
    public override void OnReadyForArena(ArenaViewModel viewModel)
    {
        base.OnReadyForArena(viewModel);
        TutorialTriggers.Set(TutorialTrigger.ShowArenaScreen);
    }

    /// <summary>
    /// Another tab shows its first page; the rewards popup follows it (the grades' rewards with the
    /// pool, the ranking's with the ranking). The tab shown is not loaded again.
    /// </summary>
    public override void OnArenaTabChange(ArenaViewModel viewModel, ArenaTabType arg)
    {
        base.OnArenaTabChange(viewModel, arg);
        if (viewModel.CurrentTab == arg)
        {
            return;
        }
        viewModel.CurrentTab = arg;
        viewModel.CurrentPage = 0;
        viewModel.ArenaRewardsType = arg == ArenaTabType.Rank ? ArenaRewardsType.Ranking : ArenaRewardsType.Grade;
        LoadRanks(viewModel);
    }

    /// <summary>
    /// The ranking's next page, after its last the first again; the pool has no pages.
    /// </summary>
    public override void OnChangePageIndex(ArenaViewModel viewModel, OnChangePageIndexCommand arg)
    {
        base.OnChangePageIndex(viewModel, arg);
        if (viewModel.CurrentTab != ArenaTabType.Rank)
        {
            return;
        }
        viewModel.CurrentPage = (viewModel.CurrentPage + 1) % GameDefine.ARENA_LEADERBOARD_PAGE;
        LoadRanks(viewModel);
    }

    /// <summary>
    /// The pool's opponents by their points, the most first (those with equal points keep their
    /// order).
    /// </summary>
    public override void SortArenaPool(ArenaViewModel viewModel)
    {
        base.SortArenaPool(viewModel);
        if (viewModel.CurrentTab != ArenaTabType.Pool)
        {
            return;
        }
        viewModel.UserInfoRankList = viewModel.UserInfoRankList.OrderByDescending(x => x.UserArena.Point).ToList();
        ShowRanks(viewModel);
    }

    /// <summary>
    /// The pool asked for again, from whichever tab.
    /// </summary>
    public override void RefreshArenaPool(ArenaViewModel viewModel)
    {
        base.RefreshArenaPool(viewModel);
        viewModel.CurrentTab = ArenaTabType.Pool;
        viewModel.CurrentPage = 0;
        viewModel.ArenaRewardsType = ArenaRewardsType.Grade;
        LoadRanks(viewModel);
    }

    /// <summary>
    /// The rewards of the arena's grades (each sub-grade's from its points) or of its ranking, with
    /// their rubies and topaz.
    /// </summary>
    public override void OnOpenPopupRewards(ArenaViewModel viewModel)
    {
        base.OnOpenPopupRewards(viewModel);
        var type = viewModel.ArenaRewardsType;
        var rewards = type == ArenaRewardsType.Grade ? GradeRewards() : RankingRewards();
        Publish(new OpenPopupCommand
        {
            ContentType = typeof(PopupArenaRewardsViewModel),
            DestroyWhenClose = true,
            OnCreatedViewModel = vm =>
            {
                var popup = (PopupArenaRewardsViewModel)vm;
                popup.Type = type;
                foreach (var reward in rewards)
                {
                    popup.Rewards.Add(reward);
                }
            }
        });
    }

    /// <summary>
    /// Claims the reward that waits (the check said so); the claim popup shows the user's grade
    /// and the packages received. With none waiting the game says so and asks nothing.
    /// </summary>
    public override void OnGetReward(ArenaViewModel viewModel)
    {
        base.OnGetReward(viewModel);
        if (!viewModel.IsUnlockRewardButton)
        {
            RequestHelper.ShowMessage(Localize.Get("RECEIVE_REWARD_FAIL"));
            return;
        }
        new GetRewardRequest().Request<GetRewardResponse>(response =>
        {
            viewModel.IsUnlockRewardButton = false;
            var master = DataService<long, MasterData>.Instance;
            var subGrade = master.Get<MasterArenaSubGrade>(response.SubGrade);
            var packages = new[] { response.GradeRewardPackageId, response.RankingRewardPackageId }
                .Select(id => master.Get<MasterRewardPackage>(id))
                .Where(x => x != null)
                .Select(x => x.Name);
            Publish(new OpenPopupCommand
            {
                ContentType = typeof(PopupArenaClaimRewardViewModel),
                DestroyWhenClose = true,
                OnCreatedViewModel = vm =>
                {
                    var popup = (PopupArenaClaimRewardViewModel)vm;
                    popup.GradeIcon = subGrade != null ? subGrade.Icon : 0;
                    popup.Title = subGrade != null ? subGrade.Name : string.Empty;
                    popup.Content = string.Join("\n", packages.ToArray());
                }
            });
        });
    }

    /// <summary>
    /// In session only (StartBattleArenaAction): the arena matches an opponent from the pool, whose
    /// team, deck and standing come back as a fight's; the arena's deck opens at the arena's key
    /// cost. An answer with no heroes has no one to fight, and the game says so.
    /// </summary>
    public override void GotoArenaBattle(ArenaViewModel viewModel)
    {
        base.GotoArenaBattle(viewModel);
        new StartBattleArenaAction().Execute(() =>
        {
            new MatchingRequest().Request<FightResponse>(response =>
            {
                if (response.HeroList == null || response.HeroList.Count == 0)
                {
                    RequestHelper.ShowMessage(Localize.Get("NOT_FOUND_ENEMY_TO_PVP"));
                    return;
                }
                var deck = Service<UserBattleDeckService>.Instance;
                deck.CurrentBattleType = MasterBattleType.BattleArena;
                deck.Index = 0;
                deck.IsReviewAllDeck = false;
                BattleManager.Instance.InputBattleArena(response, viewModel.CurrentInfo.UserInfoCommon);
                Publish(new OpenScreenCommand
                {
                    ContentType = typeof(HeroBattleDeckPrepareViewModel),
                    OnCreatedViewModel = vm => ((HeroBattleDeckPrepareViewModel)vm).Stamina = Service<ArenaService>.Instance.MasteSettingrArena.RequiredStamina
                });
            });
        });
    }

    /// <summary>
    /// The screen closes: its countdown and loads stop.
    /// </summary>
    public override void CloseCommonModel(ArenaViewModel viewModel, CloseCommonModelCommand arg)
    {
        base.CloseCommonModel(viewModel, arg);
        StopAll(viewModel);
    }

    #region Session

    /// <summary>
    /// The current session, under way or not begun yet; one already over gives way to the next, to
    /// whose start the countdown then runs (InvertCountdown). With neither the arena is out of
    /// session.
    /// </summary>
    private void LoadSession(ArenaViewModel viewModel)
    {
        new ArenaCurrentSessionRequest().Request<ArenaCurrentSessionResponse>(current =>
        {
            var session = current.SessionId != 0 ? new MasterArenaSession(current.SessionId, current.StartTime, current.EndTime) : null;
            if (session != null && session.SessionStatus != EventStatusType.Completed)
            {
                ShowSession(viewModel, session, session.SessionStatus == EventStatusType.New);
                return;
            }
            new ArenaNextSessionRequest().Request<ArenaNextSessionResponse>(next =>
            {
                if (next.SessionId == 0)
                {
                    ShowSession(viewModel, null, true);
                    EventNotifier<TutorialEvent>.Instance.Notify(TutorialEventType.ArenaSessionNotFound);
                    return;
                }
                ShowSession(viewModel, new MasterArenaSession(next.SessionId, next.StartTime, next.EndTime), true);
            });
        });
    }

    /// <summary>
    /// The session is the arena's (the battle checks it); EndTime is when the countdown ends, the
    /// session's end, or its start when inverted.
    /// </summary>
    private void ShowSession(ArenaViewModel viewModel, MasterArenaSession session, bool invert)
    {
        viewModel.CurrentArenaSession = session;
        Service<ArenaService>.Instance.CurrentArenaSession = session;
        viewModel.InvertCountdown = invert;
        if (session == null)
        {
            viewModel.EndTime = 0;
            viewModel.CurrentTimeArena = 0;
            return;
        }
        viewModel.EndTime = invert ? session.StartTime : session.EndTime;
        UpdateTime(viewModel);
        if (viewModel.CurrentTimeArena > 0)
        {
            viewModel.Cooldown = Observable.Interval(TimeSpan.FromMilliseconds(1000)).Subscribe(_ => UpdateTime(viewModel));
        }
    }

    /// <summary>
    /// The seconds left; at the end the session is asked again a second later (the server has moved
    /// on to the next), at most MaxRetry times while the screen is open.
    /// </summary>
    private void UpdateTime(ArenaViewModel viewModel)
    {
        viewModel.CurrentTime = TimeHelper.CurrentTimeStamp();
        viewModel.CurrentTimeArena = Math.Max(0L, ((long)viewModel.EndTime - TimeHelper.CurrentTimeStamp()) / 1000);
        if (viewModel.CurrentTimeArena > 0)
        {
            return;
        }
        Utilities.Dispose(viewModel.Cooldown);
        viewModel.Cooldown = null;
        if (viewModel.NumberOfRetry < viewModel.MaxRetry)
        {
            viewModel.NumberOfRetry++;
            viewModel.DisposInitModel = Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => LoadSession(viewModel));
        }
    }

    #endregion

    #region List

    /// <summary>
    /// The tab's list (its RankType is the tab's name) at the page shown.
    /// </summary>
    private void LoadRanks(ArenaViewModel viewModel)
    {
        var request = new LeaderBoardRequest { RankType = viewModel.CurrentTab.ToString(), Page = viewModel.CurrentPage };
        request.Request<LeaderBoardResponse>(response =>
        {
            viewModel.UserInfoRankList = response.UserPlayerArenas;
            ShowRanks(viewModel);
        });
    }

    /// <summary>
    /// The list made anew, NumBuffer rows a frame; a row's rank counts on from the page's first.
    /// Pages are shown for the ranking.
    /// </summary>
    private void ShowRanks(ArenaViewModel viewModel)
    {
        Utilities.Dispose(viewModel.DisposLoadRank);
        viewModel.RankList.Clear();
        viewModel.IsEmptyRank = viewModel.UserInfoRankList.Count == 0;
        viewModel.IsShowPageNavigate = viewModel.CurrentTab == ArenaTabType.Rank;
        var players = viewModel.UserInfoRankList;
        var first = viewModel.CurrentTab == ArenaTabType.Rank ? viewModel.CurrentPage * GameDefine.ARENA_ITEM_ON_PAGE : 0;
        var added = 0;
        IDisposable load = null;
        load = Observable.EveryUpdate().Subscribe(_ =>
        {
            for (var i = 0; i < viewModel.NumBuffer && added < players.Count; i++, added++)
            {
                var row = this.CreateViewModel<UserInfoCommonItemViewModel>();
                row.Index = added;
                SetUserInfo(row, players[added], first + added + 1);
                viewModel.RankList.Add(row);
            }
            if (added >= players.Count)
            {
                load.Dispose();
            }
        });
        viewModel.DisposLoadRank = load;
    }

    private static void SetUserInfo(UserInfoCommonItemViewModel item, UserPlayerArena player, int rank)
    {
        item.UserInfoCommon = player;
        item.NickName = player.UserInfo.Nickname;
        item.Avatar = player.UserInfo.AvatarId;
        item.GuildName = player.GuildName;
        item.ArenaRank = rank;
        item.ArenaPoint = player.UserArena.Point;
        item.ArenaWin = player.UserArena.Win;
        item.ArenaLose = player.UserArena.Lose;
        item.ArenaWinStreak = player.UserArena.WinStreak;
        item.WinRate = player.UserArena.WinRate;
        item.ArenaMedal = player.MasterArenaSubGrade;
    }

    #endregion

    #region Rewards

    private List<ArenaRewardItemViewModel> GradeRewards()
    {
        var master = DataService<long, MasterData>.Instance;
        var rewards = new List<ArenaRewardItemViewModel>();
        foreach (var grade in Service<ArenaService>.Instance.MasterArena.Grades.Select(id => master.Get<MasterArenaGrade>(id)).Where(x => x != null))
        {
            foreach (var subGrade in grade.SubGrades.Select(id => master.Get<MasterArenaSubGrade>(id)).Where(x => x != null))
            {
                rewards.Add(RewardItem(subGrade.Points.From, subGrade.Icon, subGrade.RewardPackage));
            }
        }
        return rewards;
    }

    private List<ArenaRewardItemViewModel> RankingRewards()
    {
        return Service<ArenaService>.Instance.MasterArena.MasterRankingRewards
            .Select(x => RewardItem(x.MinPoint, x.MasterRewardPackage != null ? x.MasterRewardPackage.Icon : 0, x.MasterRewardPackage))
            .ToList();
    }

    private ArenaRewardItemViewModel RewardItem(int point, long icon, MasterRewardPackage package)
    {
        var item = this.CreateViewModel<ArenaRewardItemViewModel>();
        item.PointRequest = point;
        item.GradeIcon = icon;
        if (package != null)
        {
            item.Ruby = package.Rewards.Where(x => x.Type == RewardType.Ruby).Sum(x => x.Number);
            item.Topaz = package.Rewards.Where(x => x.Type == RewardType.Topaz).Sum(x => x.Number);
        }
        return item;
    }

    #endregion

    private static void StopAll(ArenaViewModel viewModel)
    {
        Utilities.Dispose(viewModel.Cooldown);
        Utilities.Dispose(viewModel.DisposInitModel);
        Utilities.Dispose(viewModel.DisposLoadRank);
        viewModel.Cooldown = null;
        viewModel.DisposInitModel = null;
        viewModel.DisposLoadRank = null;
    }
}
