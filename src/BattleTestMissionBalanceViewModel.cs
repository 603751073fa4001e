/*
 * Runs a mission-balance test battle: the player team comes from the input's hero list and
 * formation type, and the opposing waves come from the wave ids the input supplies. LoadInputData
 * reads a BattleTestMissionBalanceInputData from BattleManager and also keeps its friend summon
 * leader. InitBattle marks that leader as pending once the base setup is done. Balance values,
 * seed and the fast-battle flag are copied as in the other test battles. FinishBattle stops the
 * run and, outside fast battles, logs the state and queues a quit.
 */
using System.Linq;
using UnityEngine;

public class BattleTestMissionBalanceViewModel : BattleTestMissionBalanceViewModelBase
{
    public BattleTestMissionBalanceViewModel()
    {
    }

    public BattleTestMissionBalanceInputData BattleTestMissionBalanceInputData
    {
        get
        {
            // Casts the shared BattleInputData, so a different stored input type throws
            // InvalidCastException.
            return (BattleTestMissionBalanceInputData)this.BattleInputData;
        }
        set
        {
            this.BattleInputData = value;
        }
    }

    public override void InitBattle()
    {
        base.InitBattle();
        // The leader is marked Will only when the input supplied one; with no leader,
        // SummonLeaderState is left as the base set it.
        if (this.SummonLeader != null)
        {
            this.SummonLeaderState = SummonLeaderType.Will;
        }
    }

    protected override void LoadInputData()
    {
        this.BattleTestMissionBalanceInputData = (BattleTestMissionBalanceInputData)BattleManager.Instance.BattleInputData;
        // SummonLeader is set here so that InitBattle can test it afterwards.
        SummonLeader = this.BattleTestMissionBalanceInputData.LeaderSummonFriend;
    }

    protected override void LoadOtherData()
    {
        this.IsAutoCastForTeam1 = true;

        this.AtkDefault = this.BattleTestMissionBalanceInputData.AtkDefault;
        this.DefDefault = this.BattleTestMissionBalanceInputData.DefDefault;

        this.SkillRate = this.BattleTestMissionBalanceInputData.SkillRate;
        this.CounterRate = this.BattleTestMissionBalanceInputData.CounterRate;
        this.SpeedAttackRate = this.BattleTestMissionBalanceInputData.SpeedAttackRate;

        this.IsFastBattle = this.BattleTestMissionBalanceInputData.IsFastBattle;

        // Zero keeps the current Seed, and any other value overrides it.
        if (this.BattleTestMissionBalanceInputData.Seed!= 0 )
            this.Seed = this.BattleTestMissionBalanceInputData.Seed;
    }

    protected override System.Collections.Generic.List<long> GetWavesId()
    {
        // Returns the input's list itself, so the wave order is the order given in the input.
        return this.BattleTestMissionBalanceInputData.Waves;
    }

    protected override void CreateTotalAlly()
    {
        var waveBattleTeam1 = new WaveBattlePlayer();

        var formation = new UserFormation();

        var allFormation = DataService<long, MasterData>.Instance.GetAll<MasterFormation>();
        // Needs a master formation with the requested type; otherwise FirstOrDefault gives default
        // before Id is read.
        var masterFormation = allFormation.FirstOrDefault(x => x.Type == this.BattleTestMissionBalanceInputData.FormationTypeTeam1);
        formation.MasterId = masterFormation.Id;
        formation.Level = 1;
        waveBattleTeam1.Formation = formation;

        this.CreateListUserFormation(waveBattleTeam1, formation);

        int i = 0;
        foreach (var heroBase in this.BattleTestMissionBalanceInputData.HeroesTeam1)
        {
            waveBattleTeam1.HeroesData.Add(heroBase);
            var userHero = this.CreateHeroViewModel(heroBase, true);
            // Slots are numbered from 1 in list order.
            userHero.SlotIndex = (++i);
            waveBattleTeam1.Heroes.Add(userHero);
        }

        this.WavesTeam1.Add(waveBattleTeam1);
    }

    public override void FinishBattle(FinishBattleCommand command)
    {
        this.IsFinishBattle = true;
        this.IsRunning = false;

        // A fast battle ends with no log and no queued QuitCommand.
        if (!this.IsFastBattle)
        {
            Debug.Log("Tick: " + this.Tick + ";" + "State: " + this.BattleState);
            this.AddCallBack(2f, () =>
            {
                this.Execute(new QuitCommand());
            });
        }
    }
}
