using System;
using uFrame.Kernel;
using uFrame.MVVM;

/// <summary>
/// The battle prepare screen: the current deck of the battle type, the friend helpers, and the start
/// of the battle that BattleManager's input holds. The deck must hold heroes, each master hero once
/// (UserDeckService.CanStartBattle); a deck with free places asks first (the tutorial's
/// NotEnoughHeroConfirm); the battle's cost must be paid; the chosen helper's hero comes from the
/// server (UserInfoAnotherService.GetLeader); then the battle type's start request goes out and the
/// battle loads.
/// </summary>
public class HeroBattleDeckPrepareController : HeroBattleDeckPrepareControllerBase
{
    public override void InitializeHeroBattleDeckPrepare(HeroBattleDeckPrepareViewModel viewModel)
    {
        base.InitializeHeroBattleDeckPrepare(viewModel);
        var battleDeck = this.CreateViewModel<HeroBattleDeckViewModel>();
        battleDeck.ControlType = DeckControlType.HeroDeckBattlePrepare;
        battleDeck.IsPreparingToStartBattle = true;
        viewModel.BattleDeck = battleDeck;
    }

    public override void LoadBattlePrepare(HeroBattleDeckPrepareViewModel viewModel)
    {
        base.LoadBattlePrepare(viewModel);
        viewModel.Loading = true;
        viewModel.BattleDeck.ExecuteLoadBattleDeck();
        viewModel.ExecuteLoadBattlePrepareDone();
    }

    public override void StartBattle(HeroBattleDeckPrepareViewModel viewModel)
    {
        base.StartBattle(viewModel);
        if (viewModel.Loading || BattleManager.Instance.IsStartingBattle)
        {
            return;
        }
        var battleType = Service<UserBattleDeckService>.Instance.CurrentBattleType;
        var userDeck = viewModel.BattleDeck.UserDeck;
        if (userDeck == null || userDeck.UserHeroIdList.Count == 0)
        {
            RequestHelper.ShowMessage(Localize.Get("HeroDeckPrepare_EmptyDeck"));
            return;
        }
        if (!Service<UserDeckService>.Instance.CanStartBattle(battleType))
        {
            RequestHelper.ShowMessage(Localize.Get("HeroDeckPrepare_CanNotStart"));
            return;
        }
        if (userDeck.UserHeroIdList.Count < GameDefine.MAX_HERO_IN_DECK)
        {
            Publish(new OpenConfirmPopupCommand
            {
                Content = Localize.Get("HeroDeckPrepare_NotEnoughHero"),
                TextYes = Localize.Get("YES_BUTTON"),
                TextNo = Localize.Get("NO_BUTTON"),
                CallbackYes = () => PayAndStart(viewModel, battleType, userDeck),
                CallbackNo = () => { }
            });
            EventNotifier<TutorialEvent>.Instance.Notify(TutorialEventType.NotEnoughHeroConfirm);
            return;
        }
        PayAndStart(viewModel, battleType, userDeck);
    }

    /// <summary>
    /// Stamina for the campaign, dungeon and tower, the key for the arena; a cost the user can't pay
    /// opens the shop's lack-of-money popup.
    /// </summary>
    private void PayAndStart(HeroBattleDeckPrepareViewModel viewModel, MasterBattleType battleType, UserDeck userDeck)
    {
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        var currency = Service<UserBattleDeckService>.Instance.GetCurrencyByBattleType(battleType);
        var have = currency == CurrencyType.Stamina ? userInfo.Stamina : currency == CurrencyType.Key ? userInfo.ArenaKey : int.MaxValue;
        if (viewModel.Stamina > have)
        {
            Service<ShopService>.Instance.ShowLackOfMoney(currency);
            return;
        }
        BattleManager.Instance.IsStartingBattle = true;
        var input = BattleManager.Instance.BattleInputData;
        var helper = viewModel.LeaderSelected != null ? viewModel.LeaderSelected.LeaderHelper : null;
        if (helper == null)
        {
            input.LeaderHelper = null;
            input.LeaderSummonFriend = null;
            RequestStart(input, userDeck);
            return;
        }
        Service<UserInfoAnotherService>.Instance.GetLeader(helper.UserId, helper.SummonFriendType, battleType, hero =>
        {
            input.LeaderHelper = helper;
            input.LeaderSummonFriend = hero;
            Service<UserBattleDeckService>.Instance.UpdateCurrentHelper(helper);
            RequestStart(input, userDeck);
        }, () => BattleManager.Instance.IsStartingBattle = false);
    }

    /// <summary>
    /// The start request of the battle type; once it is answered the battle loads.
    /// </summary>
    private void RequestStart(BattleInputData input, UserDeck userDeck)
    {
        Action play = () => BattleManager.Instance.PlayBattle(userDeck);
        UserAction action = null;
        var campaign = input as BattleCampaignInputData;
        var dungeon = input as BattleDungeonInputData;
        var tower = input as BattleCastleTowerInputData;
        var raid = input as BattleRaidInputData;
        var rush = input as BattleCastleRushInputData;
        if (campaign != null)
        {
            action = new StartBattleCampaignAction { MasterMission = campaign.MasterMission, DifficultyType = campaign.DifficultyType };
        }
        else if (dungeon != null)
        {
            action = new StartBattleDungeonAction
            {
                MasterDungeonStage = dungeon.MasterDungeonStage,
                UserDungeon = dungeon.UserDungeon,
                DungeonSchedule = dungeon.DungeonSchedule,
                DifficultyType = dungeon.DifficultyType
            };
        }
        else if (tower != null)
        {
            action = new StartBattleCastleTowerAction { UserTowerStage = tower.UserTowerStage };
        }
        else if (raid != null)
        {
            action = new StartBattleRaidAction { UserRaidStage = raid.UserRaidStage };
        }
        else if (rush != null)
        {
            action = new StartBattleByRubyAction
            {
                MasterBattleType = MasterBattleType.BattleCastleRush,
                SummonFriendType = input.LeaderHelper != null ? input.LeaderHelper.SummonFriendType : default(SummonFriendType),
                UserId = input.LeaderHelper != null ? input.LeaderHelper.UserId : 0,
                OnErrorHelper = () => Service<UserBattleDeckService>.Instance.RemoveCurrentHelper(input.LeaderHelper, () => { }),
                OnCompleteCallback = response => StartCastleRush(rush)
            };
            // The rush battle shows the guild's best score of the week beside the user's damage.
            var playRush = play;
            play = () => Service<CastleRushService>.Instance.GetBestScore(best =>
            {
                rush.CastleRushMemberRankInfo = best ?? new CastleRushMemberRankInfo();
                playRush();
            }, () => BattleManager.Instance.IsStartingBattle = false);
        }
        else if (input.BattleType == BattleType.BattlePVP)
        {
            action = new StartBattleArenaAction();
        }
        if (action == null)
        {
            play();
            return;
        }
        action.OnErrorAction = () => BattleManager.Instance.IsStartingBattle = false;
        action.Execute(play);
    }

    /// <summary>
    /// A rush battle started: its start time, the day's end of play (the battle stops there), and
    /// the guild's difficulty of the week.
    /// </summary>
    private static void StartCastleRush(BattleCastleRushInputData rush)
    {
        var castleRush = Service<CastleRushService>.Instance;
        rush.StartBattleTime = TimeManager.CurrentTimeStamp();
        rush.EndBattleTime = castleRush.GetEndBattleTime();
        rush.CastleRushDifficulty = castleRush.CastleRushInfo.Difficulty;
    }
}
