/*
 * Replays a recorded battle. Both teams are built from the recorded decks and user info, and the
 * seed, battle id and battle settings all come from the record. On every tick CheckReplay
 * reapplies the operations recorded for that tick: first the users' auto-cast states, then the
 * skill picks. Team 1 is set to auto-cast. SaveData only builds an arena-style win or lose result
 * and finishes, with no save request.
 */
using System.Collections.Generic;

public class BattleReplayViewModel: BattleReplayViewModelBase
{
    public BattleReplayInputData BattleReplayInputData { get; set; }
    public long BattleId { get; set; }

    public override void InitBattle()
    {
        // Both teams start with the same first global cooldown, GlobalCDFirstConstant.
        base.InitBattle();
        this.GlobalCDTeam1 = GlobalCDFirstConstant;
        this._globalCDTeam2 = GlobalCDFirstConstant;
    }

    protected override void CheckForEachTick()
    {
        CheckReplay();
    }

    /// <summary>
    /// The operations recorded at this tick, in recorded order: the users' auto switches, then the
    /// skills picked.
    /// </summary>
    private void CheckReplay()
    {
        // Every operation in the record is scanned on each tick. Several operations with the same
        // Tick all apply, in list order.
        foreach (var operation in BattleReplayInputData.UserBattleReplay.Operations)
        {
            if (operation.Tick != Tick)
            {
                continue;
            }
            foreach (var userState in operation.UsersState)
            {
                CreateUserState(userState.UserId, userState.IsAuto);
            }
            foreach (var skillPick in operation.SkillsPick)
            {
                AddSkillToStack(skillPick.HeroIndex, skillPick.SkillIndex);
            }
        }
    }

    protected override void SaveData()
    {
        UnityEngine.Debug.Log("Replay BattleId: " + this.BattleReplayInputData.UserBattleReplay.Id + ";;;Tick: " + Tick);
        battleResultData = new BattleArenaResultData();

        BattleArenaResultData viewModel = (BattleArenaResultData)battleResultData;
        viewModel.Battle = this;
        viewModel.BattleResult = ConvertFromBattleStateToBattleResult(this.BattleState);
        viewModel.BattleType = BattleType;
        viewModel.ViewName = (this.BattleState == BattleState.BattleIsWin) ? "BattleWin" : "BattleLose";

        Execute(new FinishBattleCommand());
    }


    protected override void LoadInputData()
    {
        // BattleConfigData is parsed from the dictionary stored with the replay, not loaded from
        // elsewhere.
        this.BattleReplayInputData = (BattleReplayInputData)BattleManager.Instance.BattleInputData;
        var data = new MasterSettingBattle();
        data.ParseDict(BattleReplayInputData.UserBattleReplay.GetDict());
        BattleConfigData = data;
    }

    protected override void LoadOtherData()
    {
        // Team 1 auto-cast is turned on, and the recorded seed is set so the replay can rebuild
        // the recorded battle.
        IsAutoCastForTeam1 = true;
        Seed = BattleReplayInputData.UserBattleReplay.Seed;
        BattleId = BattleReplayInputData.UserBattleReplay.Id;
    }

    protected override void CreateTotalEnemy()
    {
        var newWave = new WaveBattlePlayer();
        CreateTeamByDeck(newWave, this.BattleReplayInputData.UserBattleReplay.Team2, this.BattleReplayInputData.UserBattleReplay.UserInfo2, false);
        this.WavesTeam2.Add(newWave);
    }

    protected override void CreateTotalAlly()
    {
        var newWave = new WaveBattlePlayer();
        CreateTeamByDeck(newWave, this.BattleReplayInputData.UserBattleReplay.Team1, this.BattleReplayInputData.UserBattleReplay.UserInfo1, true);
        this.WavesTeam1.Add(newWave);
    }

    /// <summary>
    /// Converts each slot's hero to a UserHero, then gives each view model the SlotIndex of the
    /// first slot whose hero Id matches. A hero with no match is left without a SlotIndex from this
    /// method.
    /// </summary>
    void CreateTeamByDeck(WaveBattlePlayer newWave, BattleUserDeck deck, UserInfo userInfo, bool isTeam1)
    {
        var userFormation = deck.UserFormation;
        var slots = deck.HeroesSlot;
        var uheroes = new List<UserHero>();
        foreach (var slot in slots)
        {
            var uhero = slot.Hero.ConvertToUserHero();

            uheroes.Add(uhero);
        }

        // The wave gets no deck, only the recorded user info and formation.
        newWave.Deck = null;
        newWave.UserInfo = userInfo;
        newWave.Formation = userFormation;
        foreach (var item in uheroes)
        {
            newWave.HeroesData.Add(item);
            var heroViewModel = CreateHeroViewModel(item, isTeam1);
            foreach (var s in deck.HeroesSlot)
            {
                if (s.Hero.Id == item.Id)
                {
                    heroViewModel.SlotIndex = s.SlotIndex;
                    break;
                }
            }
            newWave.Heroes.Add(heroViewModel);
        }
    }
}
