/*
 * Builds a test battle between two hand-picked hero teams from a BattleTest20HeroesInputData taken
 * from BattleManager. LoadInputData stores that input, and the other overrides read its balance
 * settings, background resources and per-team formation and hero lists. Each team becomes a single
 * WaveBattlePlayer added to WavesTeam1 or WavesTeam2. Team 1 always auto-casts. FinishBattle stops
 * the run and, unless it is a fast battle, logs the final tick and state and then queues a quit.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTest20HeroesViewModel : BattleTest20HeroesViewModelBase
{
    public BattleTest20HeroesViewModel()
    {
    }

    /// <summary>
    /// Typed view over the shared BattleInputData; the getter casts, so it throws
    /// InvalidCastException if a different input type was stored there.
    /// </summary>
    public BattleTest20HeroesInputData BattleTest20HeroesInputData
    {
        get
        {
            return (BattleTest20HeroesInputData)this.BattleInputData;
        }
        set
        {
            this.BattleInputData = value;
        }
    }

    protected override void LoadInputData()
    {
        this.BattleTest20HeroesInputData = (BattleTest20HeroesInputData)BattleManager.Instance.BattleInputData;
    }

    protected override void LoadOtherData()
    {        
        this.IsAutoCastForTeam1 = true;

        // Balance values are copied from the input as they stand, with no range checks here.
        this.AtkDefault = this.BattleTest20HeroesInputData.AtkDefault;
        this.DefDefault = this.BattleTest20HeroesInputData.DefDefault;

        this.SkillRate = this.BattleTest20HeroesInputData.SkillRate;
        this.CounterRate = this.BattleTest20HeroesInputData.CounterRate;
        this.SpeedAttackRate = this.BattleTest20HeroesInputData.SpeedAttackRate;

        this.IsFastBattle = this.BattleTest20HeroesInputData.IsFastBattle;

        // A seed of 0 counts as "not given" and keeps whatever Seed is already set; a seed of 42,
        // for example, replaces it.
        if (this.BattleTest20HeroesInputData.Seed != 0)
            this.Seed = this.BattleTest20HeroesInputData.Seed;
    }

    protected override void AddBackgroundData()
    {
        var masterData = Service<MasterSettingService>.Instance.GetResourceConfig();
        this.BackgroundAssetBundles.AddRange(masterData.ListBackground);
        this.GroundAssetBundles.AddRange(masterData.ListGround);
        this.FrontgroundAssetBundles.AddRange(masterData.ListFrontground);
        this.MidgroundAssetBundles.AddRange(masterData.ListMidground);
        this.BackgroundEnvironmentId = masterData.Environment;
    }

    protected override void CreateTotalEnemy()
    {
        var waveBattleTeam2 = new WaveBattlePlayer();

        var formation = new UserFormation();
        var allFormation = DataService<long, MasterData>.Instance.GetAll<MasterFormation>();
        // Expects a master formation whose Type matches the requested one; with no match,
        // FirstOrDefault yields default before Id is read.
        var masterFormation = allFormation.FirstOrDefault(x => x.Type == this.BattleTest20HeroesInputData.FormationTypeTeam2);
        formation.MasterId = masterFormation.Id;
        formation.Level = 1;
        waveBattleTeam2.Formation = formation;

        this.CreateListUserFormation(waveBattleTeam2, formation);

        int i = 0;
        foreach (var heroBase in this.BattleTest20HeroesInputData.HeroesTeam2)
        {
            waveBattleTeam2.HeroesData.Add(heroBase);
            var userHero = this.CreateHeroViewModel(heroBase, false);
            // The pre-increment makes slots 1-based, so three heroes get SlotIndex 1, 2 and 3 in
            // list order.
            userHero.SlotIndex = (++i);
            waveBattleTeam2.Heroes.Add(userHero);
        }

        // The whole enemy team is one wave, so Team 2 has exactly one entry added here.
        this.WavesTeam2.Add(waveBattleTeam2);
    }

    protected override void CreateTotalAlly()
    {
        var waveBattleTeam1 = new WaveBattlePlayer();

        var formation = new UserFormation();

        var allFormation = DataService<long, MasterData>.Instance.GetAll<MasterFormation>();
        var masterFormation = allFormation.FirstOrDefault(x => x.Type == this.BattleTest20HeroesInputData.FormationTypeTeam1);
        formation.MasterId = masterFormation.Id;
        formation.Level = 1;
        waveBattleTeam1.Formation = formation;

        this.CreateListUserFormation(waveBattleTeam1, formation);

        int i = 0;
        foreach (var heroBase in this.BattleTest20HeroesInputData.HeroesTeam1)
        {
            waveBattleTeam1.HeroesData.Add(heroBase);
            // The true flag marks these view models as Team 1, where the enemy loop passes false.
            var userHero = this.CreateHeroViewModel(heroBase, true);
            userHero.SlotIndex = (++i);
            waveBattleTeam1.Heroes.Add(userHero);
        }

        this.WavesTeam1.Add(waveBattleTeam1);
    }

    public override void FinishBattle(FinishBattleCommand command)
    {
        this.IsFinishBattle = true;
        this.IsRunning = false;

        // Fast battles skip both the log and the scheduled QuitCommand, leaving only the two flags
        // set above.
        if (!this.IsFastBattle)
        {
            Debug.Log("Tick: " + this.Tick + ";" + "State: " + this.BattleState);
            // The QuitCommand runs through AddCallBack after a delay of 2 rather than at once.
            this.AddCallBack(2f, () =>
            {
                this.Execute(new QuitCommand());
            });
        }
    }
}
