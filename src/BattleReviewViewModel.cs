/*
 * Runs a skill preview. The given review heroes face one enemy at level 1 and rarity one. All
 * cooldowns and global cooldowns are zero, and there are no AI picks, counter attacks, double
 * attacks or HP bars. Damage never lowers HP. A pick goes through AddSkillWillBeStack, where
 * _isCasting allows one cast at a time. AddSkillToStack queues a skill only into an empty stack
 * and schedules CheckTurnForTeam, which casts team 1's first stacked skill and then clears every
 * buff. EndTurnForUnit releases _isCasting and empties the stack, and EndBattle returns straight
 * to the main scene.
 */
using System.Collections.Generic;
using System.Linq;

public class BattleReviewViewModel: BattleReviewViewModelBase
{
    /// <summary>
    /// Typed view over BattleInputData. The getter casts explicitly, so it throws if the input is
    /// of another type.
    /// </summary>
    public BattleReviewInputData BattleReviewInputData
    {
        get { return (BattleReviewInputData)this.BattleInputData; }
        set { this.BattleInputData = value; }
    }
    public override void InitBattle()
    {
        // All global cooldowns are zeroed, both teams may use skills immediately, and heroes stand
        // at their anchor points.
        base.InitBattle();
        HeroTurn = 0;
        GlobalCDConstant = 0f;
        this.GlobalCDFirstConstant = 0f;
        this.GlobalCDTeam1 = GlobalCDFirstConstant;
        this._globalCDTeam2 = GlobalCDFirstConstant;
        this._canUseSkillTeam2 = true;
        this._canUseSkillTeam1 = true;
        this.IsHeroDefaultStandAtAnchorPoint = true;
    }
    public override void LoadBattle()
    {
        // Every max active skill on both sides gets zero max, current and initial cooldown, so any
        // skill can be picked again right away.
        foreach (var hero in Heroes)
        {
            hero.Direction = 1;
            foreach (var skill in hero.MaxSkillsActive)
            {
                skill.MaxCD = 0;
                skill.CurrentCD = 0;
                skill.InitCD = 0;
            }
        }

        foreach (var hero in HeroesEnemy)
        {
            hero.Direction = -1;
            foreach (var skill in hero.MaxSkillsActive)
            {
                skill.MaxCD = 0;
                skill.CurrentCD = 0;
                skill.InitCD = 0;
            }
        }

        Execute(new LoadBattleDoneCommand());
        Execute(new PrepareBattleCommand());
    }

    /// <summary>
    /// Starts true, so picks are ignored until the callback registered in StartFight clears it.
    /// </summary>
    bool _isCasting = true;
    public override void StartFight()
    {
        Execute(new FightCommand());
        _isCasting = true;
        // This callback is what clears _isCasting and sets _isStarting. The Increase and Decrease
        // calls below wrap the start-of-battle passive checks of the attacking heroes.
        this.CallBackNextAction.SetActionCallBack(() =>
        {
            _isCasting = false;
            _isStarting = true;
            CheckHeroesCanInvisible();
        }, true);
        this.CallBackNextAction.Increase();
        for (int i = 0; i < HeroesCanAttack.Count; i++)
        {
            var item = HeroesCanAttack[i];
            UnityEngine.Debug.Log(item.Hero.MasterId + ";" + item.Hero.Rarity);
            // Each attacker is anchored at its current model position, set idle, and has its
            // health bar disabled. The enemies get the same treatment after the passive checks.
            item.AnchorPosition = item.PositionModel;
            item.ActionIdle();
            item.Execute(new DisableHealthBarCommand());
        }
        for (int i = 0; i < HeroesCanAttack.Count; i++)
        {
            var unit = HeroesCanAttack[i];
            unit.CheckStartSkillPassiveWhenStartBattle(()=>
            {
                unit.StartSkillPassiveWhenStartBattleForFirst();
                unit.StartSkillPassiveWhenStartBattleForSecond();
            });

        }
        this.CallBackNextAction.Decrease();
        for (int i = 0; i < HeroesEnemy.Count; i++)
        {
            var item = HeroesEnemy[i];
            item.AnchorPosition = item.PositionModel;
            item.ActionIdle();
            item.Execute(new DisableHealthBarCommand());
        }
    }

    /// <summary>
    /// A review has no result to show: when it ends (its exit), it goes back to the screen it came from.
    /// </summary>
    public override void EndBattle()
    {
        base.EndBattle();
        BackToMainScene();
    }

    /// <summary>
    /// Only team 1's global cooldown counts down here, by TickInterval per tick.
    /// </summary>
    protected override void CheckGlobalCDWhenUpdateTick()
    {
        if (GlobalCDTeam1 > 0)
        {
            GlobalCDTeam1 -= TickInterval;
        }
    }

    /// <summary>
    /// Neither AI skill picking nor automatic fight start runs in a review, so skills are cast only
    /// when picked.
    /// </summary>
    protected override void CheckAIAutoPickSkill()
    {
    }

    protected override void CheckStartFightWhenUpdateTick()
    {
    }

    /// <summary>
    /// Every cast ends the same way: picks are accepted again and team 1's stack is emptied, so the
    /// next pick starts from an empty stack.
    /// </summary>
    public override void EndTurnForUnit(bool isAttackNormal = true)
    {
        _isCasting = false;
        var stackSkills = GetStackSkillByTeam(true);
        stackSkills.Clear();
    }

    protected override void CheckTurnForTeam()
    {
        CheckAddHeroesIntoCache();
        // Only team 1's stack is read here, and only its first skill is cast, with its cooldown
        // reset to 0.
        var stackSkills = GetStackSkillByTeam(true);

        if (stackSkills.Count > 0)
        {
            var skillBattle = stackSkills[0];
            skillBattle.CurrentCD = 0;
            if (skillBattle.Caster.FindTargets(skillBattle))
            {
                skillBattle.Caster.PrepareToStartTurn();
            }
            else
            {

                // When the caster finds no target, the target is set by hand instead.
                skillBattle.Caster.SkillWillCast = skillBattle;

                // A reborn skill gets the first enemy played as dying and added as its target. The
                // turn then starts from the callback registered just before.
                if (skillBattle.SkillDataDetail.IsSkillReborn)
                {
                    this.CallBackNextAction.SetActionCallBack(() =>
                    {
                        skillBattle.Caster.PrepareToStartTurn();
                    }, true);

                    this.CallBackNextAction.Increase();
                    this.HeroesEnemy[0].ActionDeath();
                    skillBattle.Caster.MaxTargets.Add(this.HeroesEnemy[0]);
                    this.CallBackNextAction.Decrease();
                }
                else
                {
                    // An attack skill targets the first enemy; any other skill targets the first
                    // team 1 hero.
                    if (skillBattle.IsSkillAttack)
                    {
                        skillBattle.Caster.MaxTargets.Add(this.HeroesEnemy[0]);
                    }
                    else
                    {
                        skillBattle.Caster.MaxTargets.Add(this.Heroes[0]);
                    }
                    skillBattle.Caster.PrepareToStartTurn();

                }
            }

            // After the cast starts, each usable hero's buff durations are decreased and then all
            // its buffs are removed with RemoveAllBuff(true).
            foreach (var item in AllHeroes)
            {
                if (item.CanUse)
                {
                    for (int i = 0; i < item.ListBuffs.Count; i++)
                    {
                        var buff = item.ListBuffs[i];
                        buff.DescreaseDuration();
                    }
                    item.RemoveAllBuff(true);
                }

            }
        }
    }

    /// <summary>
    /// A pick is ignored while _isCasting is set. For a usable hero with that Index, it is accepted
    /// when the skill already exists in the stack or team 1's stack holds fewer than QueueSkill
    /// entries. _isCasting is set before CreateSkillPick, so later picks are refused until
    /// EndTurnForUnit.
    /// </summary>
    public override void AddSkillWillBeStack(int heroIndex, int skillIndex, bool canChangeIndex = true)
    {
        if (_isCasting)
        {
            return;
        }

        var hero = AllHeroes.FirstOrDefault(x => x.Index == heroIndex);

        if (hero != null && hero.CanUse)
        {
            if (HasExistedSkill(heroIndex, skillIndex) || _team1StackSkill.Count < QueueSkill)
            {
                _isCasting = true;
                CreateSkillPick(heroIndex, skillIndex);
            }
        }
    }

    /// <summary>
    /// Adds nothing if the hero's team stack already holds a skill, or if the hero or skill index
    /// is not found or the hero is unusable. Otherwise the skill is stacked and CheckTurnForTeam is
    /// queued through AddCallBack.
    /// </summary>
    public override void AddSkillToStack(int heroIndex, int skillIndex)
    {
        var hero = AllHeroes.FirstOrDefault(x => x.Index == heroIndex);

        if (hero != null && hero.CanUse)
        {
            var stack = this.GetStackSkillByTeam(hero.IsTeam1);
            if (stack.Count > 0)
            {
                return;
            }
            var skill = hero.SkillsActive.FirstOrDefault(x => x.Index == skillIndex);
            if (skill != null)
            {
                stack.Add(skill);
                AddCallBack(1, CheckTurnForTeam);
            }
        }

    }

    /// <summary>
    /// Counter attacks and double attacks are turned off in a review.
    /// </summary>
    public override void CheckAttackCounterForHero(HeroBattleViewModel hero, HeroBattleViewModel caster)
    {

    }

    public override void CheckDoubleAttackForHero(HeroBattleViewModel hero)
    {

    }

    /// <summary>
    /// The base handling is not called. HP is set back to its current value truncated to int, so
    /// damage leaves it unchanged.
    /// </summary>
    public override void ActionTakeDamagedForHero(HeroBattleViewModel hero, int damage, int currentHp)
    {
        hero.SetHP((int)hero.CurrentHP);
    }


    public override void LoadSkillBattleIconData(SkillBattleIconManagerViewModel viewModel, List<SkillBattle> skills, bool isUse)
    {
        // Adds one icon command per skill, each with the same IsUse flag.
        foreach (var ski in skills)
        {
            viewModel.Execute(new CreateSkillBattleIconCommand()
            {
                Skill = ski,
                IsUse = isUse
            });
        }
    }

    public override void CheckUpdateAIAutoPickSkillRealtime(bool isImmediate = false, bool isOnlyTeam1 = false)
    {
    }

    /// <summary>
    /// Both sides use PositionManager's review positions by hero index; userFormation and teamIndex
    /// are ignored.
    /// </summary>
    public override UnityEngine.Vector3 GetAnchorPointForTeam1(UserFormation userFormation, int heroIndex, int teamIndex = 0)
    {
        return PositionManager.Instance.GetPositionReviewForTeam(true, heroIndex);
    }

    public override UnityEngine.Vector3 GetAnchorPointForTeam2(UserFormation userFormation, int heroIndex, int teamIndex = 0)
    {
        return PositionManager.Instance.GetPositionReviewForTeam(false, heroIndex);
    }

    /// <summary>
    /// HP is shown for neither side.
    /// </summary>
    public override bool IsShowHPOfEnemy()
    {
        return false;
    }

    public override bool IsShowHPOfAlly()
    {
        return false;
    }

    public override void CreateZs()
    {
    }

    public override void CheckUpdateZForBuffsOnView(HeroBattleViewModel hero)
    {
    }

    /// <summary>
    /// No z layers are created or updated; a buff's z is simply the hero's anchor y.
    /// </summary>
    public override float GetZForBuffOnView(HeroBattleViewModel hero)
    {
        return hero.AnchorPosition.y;
    }

    protected override void LoadInputData()
    {
        // The setter stores the input in BattleInputData, and the power values below are read from
        // there.
        BattleReviewInputData =  (BattleReviewInputData)BattleManager.Instance.BattleInputData;
        this.PowerTeam1 = BattleInputData.PowerTeam1;
        this.PowerTeam2Atk = BattleInputData.PowerTeam2Atk;
        this.PowerTeam2Hp = BattleInputData.PowerTeam2Hp;
        this.PowerTeam2Spd = BattleInputData.PowerTeam2Spd;
        this.PowerTeam2Def = BattleInputData.PowerTeam2Def;
    }

    protected override void LoadOtherData()
    {
        // Neither team auto-casts, so skills are cast only through picks.
        IsAutoCastForTeam1 = false;
        IsAutoCastForTeam2 = false;
    }
    protected override void AddBackgroundData()
    {
        // The background comes from the general resource config rather than from a stage.
        var config = Service<MasterSettingService>.Instance.GetResourceConfig();
        this.BackgroundAssetBundles.AddRange(config.ListBackground);
        this.GroundAssetBundles.AddRange(config.ListGround);
        this.FrontgroundAssetBundles.AddRange(config.ListFrontground);
        this.MidgroundAssetBundles.AddRange(config.ListMidground);
        this.BackgroundEnvironmentId = config.Environment;
    }
    /// <summary>
    /// The loop runs once and adds one enemy: ReviewHero when it is non-zero, otherwise the master
    /// enemy returned by GetOne. It has no formation and gets SlotIndex 1.
    /// </summary>
    protected override void CreateTotalEnemy()
    {
        var newWave = new WaveBattleEnemy();
        newWave.Formation = null;
        for (int i = 0; i < 1; i++)
        {
            var hero = new HeroEnemy
            {
                MasterId = BattleConfigData.ReviewHero == 0 ? DataService<long, MasterData>.Instance.GetOne<MasterEnemy>().Id : BattleConfigData.ReviewHero,
                Level = 1,
                Rarity = RarityType.One,
            };

            newWave.HeroesData.Add(hero);
        }
        for (int i = 0; i < newWave.HeroesData.Count; i++)
        {
            var hero = newWave.HeroesData[i];
            var heroViewModel = CreateHeroViewModel(hero, false);
            heroViewModel.SlotIndex = i + 1;
            newWave.Heroes.Add(heroViewModel);
        }

        WavesTeam2.Add(newWave);
    }

    protected override void CreateTotalAlly()
    {
        var wave = new WaveBattlePlayer();

        // Review heroes get SlotIndex 1, 2, 3 and so on in input order; the pre-increment makes
        // the first one 1.
        var index = 0;
        foreach (var item in this.BattleReviewInputData.HeroesReview)
        {
            wave.HeroesData.Add(item);
            var heroViewModel = CreateHeroViewModel(item, true);
            heroViewModel.SlotIndex = ++index;
            wave.Heroes.Add(heroViewModel);
        }
        this.WavesTeam1.Add(wave);
    }

    protected override void PrepareHeroesForTeamAlly()
    {
        base.PrepareHeroesForTeamAlly();

        // Support heroes for team 1 are created after the base preparation has run.
        CheckCreateHeroSupport(true);
    }

    protected override void PrepareHeroesCanAttack()
    {
        // Every team 1 hero is able to attack, without filtering.
        HeroesCanAttack.Clear();
        HeroesCanAttack.AddRange(Heroes);
    }
}
