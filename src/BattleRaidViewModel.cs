/*
 * Runs a raid against a single boss wave. The boss starts with its HP reduced by all damage
 * already recorded on the raid stage, and every point of damage dealt to the enemy team in this
 * fight is added to TotalDamage. Once CurrentTurn reaches the stage's LimitTurn, CheckCurrentTurn
 * switches to a limited state: enemies lose their debuffs and non-normal skills and gain 100000
 * Patk and Matk, team 1 loses its buffs and passives, and FindTargets aims every enemy caster at
 * all eligible team 1 heroes. SaveData builds a BattleRaidResultData holding this fight's damage
 * and the user's running total, then finishes the battle, saving through BattleService first
 * unless IsFastBattle is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BattleRaidViewModel: BattleRaidViewModelBase
{
    /// <summary>
    /// Typed view over the base BattleInputData. The getter uses an explicit cast, so it throws
    /// InvalidCastException if the stored input is of another type.
    /// </summary>
    public BattleRaidInputData BattleRaidInputData
    {
        get { return (BattleRaidInputData)this.BattleInputData; }
        set { this.BattleInputData = value; }
    }

    /// <summary>
    /// Set once the turn limit is reached and not reset anywhere in this class. It stops the enemy
    /// boost from running twice, and it switches FindTargets to its limited branch.
    /// </summary>
    private bool _isCheckLimited;

    public override void InitBattle()
    {
        base.InitBattle();
        // Only this fight's damage is counted here; damage from earlier fights is applied to the
        // boss's HP in PrepareHeroesForTeamEnemy.
        TotalDamage = 0;
    }

    protected override void CheckCurrentTurn()
    {
        // The change fires only on the first check at or past the limit. For example, with
        // LimitTurn 30 it runs when CurrentTurn reaches 30, and later turns skip it.
        if (!_isCheckLimited)
        {
            var limitTurns = BattleRaidInputData.UserRaidStage.Master.LimitTurn;
            if (this.CurrentTurn >= limitTurns)
            {
                _isCheckLimited = true;
                // Drops the skills team 2 has already queued, so nothing picked before the change
                // is still cast.
                _team2StackSkill.Clear();
                for (var i = 0; i < HeroesEnemy.Count; i++)
                {
                    var hero = HeroesEnemy[i];
                    hero.RemoveAllDeBuff();
                    // The boost is written into the default stats, and Rebuild is called after the
                    // stat and skill changes.
                    hero.HeroStatsInfoDefault.Patk += 100000;
                    hero.HeroStatsInfoDefault.Matk += 100000;
                    for (int skillIndex = 0; skillIndex < hero.SkillsActive.Count; skillIndex++)
                    {
                        var skill = hero.SkillsActive[skillIndex];
                        if (skill != hero.SkillNormal)
                        {
                            // The post-decrement keeps the index on the element that shifts into
                            // the removed slot. With skills [normal, A, B], both A and B are
                            // removed and only the normal skill is left.
                            hero.SkillsActive.RemoveAt(skillIndex--);
                        }
                    }
                    hero.Rebuild();
                }
                // Team 1 is stripped of its buffs and passives at the same moment the enemies are
                // boosted.
                ClearBuffAndSkillPassiveOfTeam1();
            }
        }
    }

    /// <summary>
    /// For each team 1 hero this removes all buffs, calls Rebuild, and only then clears the passive
    /// list. CheckHeroesCanInvisible runs once, after every hero has been handled.
    /// </summary>
    void ClearBuffAndSkillPassiveOfTeam1()
    {
        for (int i = 0; i < Heroes.Count; i++)
        {
            var hero = Heroes[i];
            hero.RemoveAllBuff(false);
            hero.Rebuild();
            hero.SkillsPassvie.Clear();
        }

        CheckHeroesCanInvisible();
    }

    public override bool FindTargets(LeaderBattleViewModel caster, SkillBattle skillBattle)
    {
        // In the limited state an enemy caster skips its own targeting. It targets every usable,
        // non-support, living team 1 hero, and team 1's buffs and passives are stripped again on
        // each such cast.
        if (_isCheckLimited && !caster.IsTeam1)
        {
            caster.MaxTargets.AddRange(Heroes.Where(x => x.CanUse && !x.IsHeroSupport() && !x.IsDead));
            caster.SkillWillCast = skillBattle;
            ClearBuffAndSkillPassiveOfTeam1();
            return true;
        }
        else
        {
            // Outside the limited state, and for team 1 casters at any time, the caster picks its
            // own targets.
            return caster.FindTargets(skillBattle);
        }
    }

    public override void CalculateTotalHPOfTeam(HeroBattleViewModel hero)
    {
        GetAllHeroesAreLiveByTeam(hero.IsTeam1);
        CalculateTotalHPOfTeam(hero.IsTeam1);
    }


    /// <summary>
    /// Only team 2 is measured. HealthBoss is the sum of CurrentHP / GetTotalHP() over the living
    /// enemies. One boss at 40000 of 100000 HP gives 0.4. Because waveTmp is 1, part is 1, so two
    /// enemies at half HP each give 1.0.
    /// </summary>
    public override void CalculateTotalHPOfTeam(bool isTeam1)
    {
        if (isTeam1)
        {
            return;
        }
        var heroes = GetAllHeroesAreLiveByTeam(false);
        var waveTmp = 1;
        float newhealthBoss = 0;
        float part = 1f / waveTmp;
        foreach (var hero in heroes)
        {
            newhealthBoss += hero.CurrentHP / hero.GetTotalHP() * part;
        }
        HealthBoss = newhealthBoss;
    }

    /// <summary>
    /// Damage counts only against enemies. A negative currentHp (overkill) is subtracted back: 500
    /// damage that leaves currentHp at -200 adds 500 + (-200) = 300.
    /// </summary>
    public override void ActionTakeDamagedForHero(HeroBattleViewModel hero, int damage, int currentHp)
    {
        base.ActionTakeDamagedForHero(hero, damage, currentHp);
        if (!hero.IsTeam1)
        {
            TotalDamage += damage;

            if (currentHp < 0)
            {
                TotalDamage += currentHp;
            }
        }
    }

    protected override void SaveData()
    {
        // The battle is removed from BattleManager and marked as not resumable before the result
        // is built.
        BattleManager.Instance.RemoveCurrentBattle();

        CanResume = false;

        battleResultData = new BattleRaidResultData();
        // This is the damage already recorded on the stage by the current user. If earlier hits
        // were 1200 and 800 and this fight dealt 500, then Damage is 500 and TotalDamage is 2500.
        int sum = BattleRaidInputData.UserRaidStage.Damages.Where(x => x.AttackerId == Service<UserInfoService>.Instance.UserInfo.UserId).Sum(x => x.Damage);
        BattleRaidResultData viewModel = (BattleRaidResultData)battleResultData;
        viewModel.Time = CurrentTime;
        viewModel.Leader = LeaderOfTeam1;
        viewModel.Battle = this;
        viewModel.BattleType = this.BattleType;
        viewModel.BattleResult = ConvertFromBattleStateToBattleResult(this.BattleState);
        // Win and lose open different raid result views.
        viewModel.ViewName = (this.BattleState == BattleState.BattleIsWin) ? "BattleRaidWinView" : "BattleRaidLoseView";
        viewModel.UserRaidStage = BattleRaidInputData.UserRaidStage;
        viewModel.Damage = TotalDamage;
        viewModel.TotalDamage = sum + TotalDamage;
        // A fast battle skips the save and finishes at once. Otherwise FinishBattleCommand waits
        // for the save callback.
        if (!IsFastBattle)
        {
            // TestStuckBattle records how far the save has got: before the request and inside its
            // callback.
            TestStuckBattle = $"save battle raid";
            Service<BattleService>.Instance.SaveBattleRaid(viewModel,
                () =>
                {
                    TestStuckBattle = $"save battle raid done";
                    Execute(new FinishBattleCommand());
                });
        }
        else
        {
            Execute(new FinishBattleCommand());
        }
    }


    public override bool IsShowHPOfEnemy()
    {
        return false;
    }

    public override void PlayMusicOfBoss(MasterWave wave)
    {
        // A wave's own non-zero music takes priority. A null wave or a music id of 0 falls back to
        // the battle's BackgroundMusicId.
        if (wave != null && wave.BackgroundMusic != 0)
        {
            AudioManager.Instance.PlayMusic(wave.BackgroundMusic);
        }
        else
        {
            AudioManager.Instance.PlayMusic(BattleManager.Instance.battleViewModel.BackgroundMusicId);
        }
    }

    /// <summary>
    /// Looks only at the last team 2 wave and returns the HeroIcon of the first boss found there,
    /// or 0 if there is none. An empty WavesTeam2 makes the index -1 and throws.
    /// </summary>
    public override long GetBossIcon()
    {
        var heroIcon = 0L;
        var wave = WavesTeam2[WavesTeam2.Count - 1];
        foreach (var hero in wave.Heroes)
        {
            if (hero.IsBoss)
            {
                heroIcon = hero.Hero.HeroIcon;
                break;
            }
        }
        return heroIcon;
    }

    public override void LoadBGMusic()
    {
        var music = BattleRaidInputData.UserRaidStage.Master.BackgroundMusic;
        // A music id that is already set is kept. Otherwise the stage's music is used when
        // positive, and the "RaidBattle" setting when it is not.
        if (this.BackgroundMusicId == 0)
        {
            this.BackgroundMusicId = music > 0 ? music : Service<MasterSettingService>.Instance.GetMusicByType("RaidBattle");
        }
    }

    protected override List<long> GetHeroIcons()
    {
        // The team 1 leader's icon comes first, then the boss icon, added only when it is
        // positive.
        var ids = new List<long>();
        ids.Add(LeaderOfTeam1.HeroIcon);
        var id = GetBossIcon();
        if (id > 0)
        {
            ids.Add(id);
        }
        return ids;
    }
    protected override void LoadInputData()
    {
        // The setter stores the input in BattleInputData, and the power values below are read from
        // there.
        BattleRaidInputData = (BattleRaidInputData)BattleManager.Instance.BattleInputData;
        this.PowerTeam1 = BattleInputData.PowerTeam1;
        this.PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        this.PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        this.PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        this.PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    protected override void LoadOtherData()
    {

    }
    protected override void AddBackgroundData()
    {
        // The background layers and the environment all come from the raid stage's master data.
        this.BackgroundAssetBundles.AddRange(this.BattleRaidInputData.UserRaidStage.Master.ListBackground);
        this.GroundAssetBundles.AddRange(this.BattleRaidInputData.UserRaidStage.Master.ListGround);
        this.FrontgroundAssetBundles.AddRange(this.BattleRaidInputData.UserRaidStage.Master.ListFrontground);
        this.MidgroundAssetBundles.AddRange(this.BattleRaidInputData.UserRaidStage.Master.ListMidground);
        this.BackgroundEnvironmentId = this.BattleRaidInputData.UserRaidStage.Master.Environment;
    }

    protected override void CreateTotalEnemy()
    {
        // Builds the one team 2 wave, made of a formation plus the boss.
        var currentStage = BattleRaidInputData.UserRaidStage;

        var newWave = new WaveBattleEnemy();

        // A positive stage Formation is used and passed to CreateListUserFormation. Otherwise the
        // first Common-type master formation is assigned, without that call.
        if (currentStage.Master.Formation > 0)
        {
            var userformation = new UserFormation
            {
                MasterId = currentStage.Master.Formation,
                Level = currentStage.Master.FormationLevel,
            };

            newWave.Formation = userformation;
            CreateListUserFormation(newWave, userformation);
        }
        else
        {
            var userformation = new UserFormation
            {
                MasterId = DataService<long, MasterData>.Instance.GetAll<MasterFormation>().FirstOrDefault(x => x.Type == FormationType.Common).Id,
                Level = currentStage.Master.FormationLevel,
            };

            newWave.Formation = userformation;
        }
        {
            // The boss takes its master id and rarity from the stage master, and its level from
            // the user's stage (BossLevel).
            var hero = new HeroEnemy
            {
                MasterId = currentStage.Master.Boss.EnemyId,
                Level = currentStage.BossLevel,
                Rarity = currentStage.Master.Boss.Rarity,
            };


            newWave.HeroesData.Add(hero);
            // The master boss entry is flagged IsBoss before it is passed to AddHeroEnemy.
            currentStage.Master.Boss.IsBoss = true;
            AddHeroEnemy(newWave, hero, 1, 1, currentStage.Master.Boss);
        }

        WavesTeam2.Add(newWave);
    }

    protected override void CreateTotalAlly()
    {
        CreateWaveForTeam1(BattleRaidInputData.UserDeck, Service<UserInfoService>.Instance.UserInfo);
    }

    /// <summary>
    /// After the base setup, each enemy's HP is cut by the total of every damage entry on the
    /// stage, from all attackers, with a floor of 1. A 100000 HP boss with 99999 recorded ends at
    /// 1; with 150000 recorded it also ends at 1.
    /// </summary>
    protected override void PrepareHeroesForTeamEnemy()
    {
        base.PrepareHeroesForTeamEnemy();

        foreach (var hero in HeroesEnemy)
        {
            var damage = BattleRaidInputData.UserRaidStage.Damages.Sum(x => x.Damage);
            int enemy = (int)hero.CurrentHP - damage;
            enemy = enemy <= 0 ? 1 : enemy;
            hero.SetHP(enemy);
        }
    }
}
