/*
 * Runs a team of heroes as one battle unit. InitHero, which needs TeamSlot set, recreates the
 * empty hero lists, loads the animator, builds active skills from the slot and then the attack and
 * skill animations that tune those skills, and ends with Rebuild. Rebuild sets each team stat to
 * the highest value among its counted heroes and scales the four base stats by a bonus from the
 * multi-skill settings. Turns run through BattleManager's battle view model: AttackDone releases
 * one CallBackNextAction count, and CheckEndTurn chains last-action and passive callbacks before
 * the team resets and reports its turn as ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Easing = DG.Tweening.Ease;

public class TeamBattlePlayerViewModel : TeamBattlePlayerViewModelBase
{
    //------------------------PROPERTIES------------------------
    public PlayerRealtime PlayerRealtime { get; set; }
    public List<HeroBattleViewModel> Heroes { get; set; }
    /// <summary>
    /// Kept in the same order as Heroes by SortListHeroes, which also drops entries not in Heroes.
    /// </summary>
    public List<HeroBattleViewModel> HeroesCanAttack { get; set; }
    public List<HeroBattleViewModel> HeroesCanAttackWhenDeath { get; set; }
    /// <summary>
    /// Supplies the active skill ids, animator id, sub type and slot type used by the methods
    /// below.
    /// </summary>
    public MasterPlayerMultiSlot TeamSlot { get; set; }
    public int Power { get; set; }
    public bool IsMyTeam { get; set; }

    //------------------------FIELDS------------------------
    private float _rateBonus = 0f;

    //--------------------METHODS: GETTERS--------------------
    public override int GetLevel()
    {
        // Level and rarity come from the first hero, so Heroes must be non-empty for the level;
        // the rarity is the base one until a hero joins (InitHero asks it for a summoning skill).
        var hero = this.Heroes[0];
        return hero.Hero.Level;
    }

    public override RarityType GetRarity()
    {
        return this.Heroes.Count > 0 ? this.Heroes[0].Hero.Rarity : base.GetRarity();
    }

    //------------------------METHODS: INIT------------------------
    public override void InitHero()
    {
        // Heroes added before InitHero are dropped here, so they must be added afterwards; the
        // closing Rebuild then sees no heroes and leaves every stat at 0.
        base.InitHero();
        this.Power = 0;
        this.Heroes = new List<HeroBattleViewModel>();
        this.HeroesCanAttack = new List<HeroBattleViewModel>();
        this.HeroesCanAttackWhenDeath = new List<HeroBattleViewModel>();
        this.MasterAnimatorData = DataService<long, MasterData>.Instance.Get<MasterAnimator>(this.TeamSlot.Animator);
        // Skills are built before animations because InitHeroAnimation looks skills up by
        // animation type and reads MaxSkillsActive for summons.
        this.InitSkill();
        this.InitHeroAnimation();

        this.Rebuild();
    }

    protected override void InitSkill()
    {
        //MaxSkillsActive
        for (int i = 0; i < this.TeamSlot.SkillsActive.Count; i++)
        {
            // Each slot skill id becomes a SkillBattle owned by this team and is appended to
            // MaxSkillsActive, which is not cleared here.
            long id = this.TeamSlot.SkillsActive[i];
            MasterSkillActive skill = DataService<long, MasterData>.Instance.Get<MasterSkillActive>(id);
            SkillBattle skillBattle = SkillFactory.Instance.CreateSkillBattle(skill, this);

            this.MaxSkillsActive.Add(skillBattle);
        }

        this.CheckSkillActive();

        // Indices follow the position in SkillsActive as left by CheckSkillActive: 0, 1, 2 and so
        // on.
        for (int i = 0; i < this.SkillsActive.Count; i++)
        {
            SkillBattle skillBattle = this.SkillsActive[i];
            skillBattle.Index = i;
        }
    }

    protected override void InitHeroAnimation()
    {
        // Cleared so a second call does not add duplicate animations.
        this._animations.Clear();
        foreach (MasterAnimation masterAnimation in this.MasterAnimatorData.MasterAnimations)
        {
            HeroBattleAnimation animation = new HeroBattleAnimation(masterAnimation);
            // Every animation sends its events to PerformEventFromAnimation; only attack and skill
            // animations also get AttackDone as their finish callback.
            animation.Callback = this.PerformEventFromAnimation;
            this._animations.Add(animation);

            if (masterAnimation.Type == AnimationType.Atk1 || masterAnimation.Type == AnimationType.Atk2 ||
                masterAnimation.Type == AnimationType.Skill1 || masterAnimation.Type == AnimationType.Skill2 ||
                masterAnimation.Type == AnimationType.Skill3 || masterAnimation.Type == AnimationType.Skill4 ||
                masterAnimation.Type == AnimationType.Skill5)
            {
                SkillBattle skillBattle = this.GetSkillBattleByAnimationType(masterAnimation.Type);
                animation.CallbackFinish = this.AttackDone;


                if (skillBattle != null)
                {
                    // Counts projectile and damage events: two CreateProjectile events and one
                    // DealDamage give 3 hits per hero, or 1 when the animation attacks each target
                    // once; with no such events the skill's earlier value is left as is.
                    var count = 0;
                    var isSummon = false;
                    foreach (MasterAnimationEvent masterAnimationEvent in animation.MasterAnimation.AllEvents)
                    {
                        if (masterAnimationEvent.Type == MasterEventType.CreateProjectile)
                        {
                            count++;
                        }

                        if (masterAnimationEvent.Type == MasterEventType.DealDamage)
                        {
                            count++;
                        }
                        if (masterAnimationEvent.Type == MasterEventType.Summon)
                        {
                            isSummon = true;
                        }
                    }

                    skillBattle.AttackEachTargetOnce = animation.MasterAnimation.AttackEachTargetOnce;

                    if (count > 0)
                    {
                        skillBattle.NumberDealDamageOfHero = animation.MasterAnimation.AttackEachTargetOnce ? 1 : count;
                    }

                    skillBattle.CheckSetMaxPercentDealDamgeOfHero();

                    if (isSummon)
                    {
                        // Summon animations take their damage numbers from the first
                        // MaxSkillsActive skill whose type matches this animation's skill type,
                        // together with the team's rarity.
                        var skills = this.MaxSkillsActive;
                        SkillBattle skill = skills.FirstOrDefault(x => x.SkillType == BattleViewModel.GetSkillTypeByAnimationType(masterAnimation.Type));

                        skillBattle.SetNumberDealDamageActual(skill.MasterSkill, GetRarity(), masterAnimation.Type);
                    }
                }
            }
        }

    }

    public override bool CanUseSkill()
    {
        // True if any hero that is not dead can use a skill; an empty or all-dead team gives
        // false.
        foreach (var hero in this.Heroes)
        {
            if (hero.IsDead)
            {
                continue;
            }
            if (hero.CanUseSkill())
            {
                return true;
            }
        }
        return false;
    }

    public override HeroSubType GetSubType()
    {
        return this.TeamSlot.SubType;
    }

    //--------------------METHODS--------------------
    public override void PerformEventFromAnimationCasterEffect(MasterAnimationEvent animationEvent)
    {
        // Each living hero gets the caster effect on itself; dead heroes are skipped.
        foreach (HeroBattleViewModel hero in this.Heroes)
        {
            if (hero.IsDead)
            {
                continue;
            }
            CreateEffectBattleCommand effectBattleCommand = new CreateEffectBattleCommand()
            {
                Caster = hero,
                Target = hero,
                EffectId = animationEvent.EffectId,
                EffectType = EffectBattleEnum.CasterEffectBattleEnum,
                PivotType = animationEvent.EffectPivot
            };
            hero.Execute(effectBattleCommand);
        }
    }
    public override void ActionPushCasterToCamera()
    {
        // Forwarded to every hero, dead ones included.
        foreach (var hero in this.Heroes)
        {
            hero.ActionPushCasterToCamera();
        }
    }

    public override void Update(float tickInterval)
    {
        // Only the team's current animation and its active skills advance here; heroes are not
        // updated by this method.
        if (this.CurrentAnimation != null)
        {
            this.CurrentAnimation.Update(tickInterval);
        }
        for (int i = 0; i < this.SkillsActive.Count; i++)
        {
            this.SkillsActive[i].Update(tickInterval);
        }
    }

    protected override void ResetWhenEndTurn()
    {
        // The team resets its own state before the battle view model is told its turn is over.
        this.Reset();
        BattleManager.Instance.battleViewModel.EndTurnForTeamBattlePlayer();
    }

    public override void CheckEndTurn()
    {
        // Runs the end of turn as a chain of callbacks: through AddCallBack with 1 as its first
        // argument, then the skill's last action, then passives that fire before the turn ends,
        // and only then the resets and ResetWhenEndTurn.
        BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
        {
            BattleManager.Instance.battleViewModel.StartLastActionOfSkill(this, () =>
            {
                Action checkEndTurn = null;
                checkEndTurn = () => {
                    this.ResetAfterEachTimeAttackDone();
                    // ResetEffects is a delegate that may be unset, so it is only called when
                    // present.
                    if(BattleManager.Instance.battleViewModel.ResetEffects != null)
                        BattleManager.Instance.battleViewModel.ResetEffects();
                    this.ResetWhenEndTurn();
                };
                BattleManager.Instance.battleViewModel.StartSkillPassiveBeforeEndTurnOfHero(this, checkEndTurn);
            });
        });
    }

    public override void Rebuild()
    {
        // Stats restart from 0 each time, so repeated calls do not compound the bonus.
        this._rateBonus = 0f;
        this.HeroStatsInfo.Patk = 0;
        this.HeroStatsInfo.Matk = 0;
        this.HeroStatsInfo.Def = 0;
        this.HeroStatsInfo.Spd = 0;
        this.HeroStatsInfo.CounterPercent = 0.0f;
        this.HeroStatsInfo.CritPercent = 0f;
        this.HeroStatsInfo.LethalPercent = 0f;
        this.HeroStatsInfo.BlockPercent = 0;
        this.HeroStatsInfo.LifeStealPercent = 0;
        this.HeroStatsInfo.BonusDamagePercent = 0;
        this.HeroStatsInfo.BonusBlockDamagePercent = 0;
        foreach (var hero in this.Heroes)
        {
            // Dead heroes still count if they can use a skill.
            if (hero.IsDead && !hero.CanUseSkill())
            {
                continue;
            }

            // Bonus settings are matched by the hero's rarity; with no match the hero adds no
            // bonus but its stats still count.
            MasterMultiSkillSetting multiSkillSetting = Service<MasterSettingService>.Instance.SettingBattle.MultiSkill.FirstOrDefault(x => x.RarityType == hero.Hero.Rarity);
            if (multiSkillSetting != null)
            {
                // Balanced heroes add the Balance rate in any slot; other heroes add their rate
                // only when their type fits the slot: Defence in Def, Attack in Atk1, Magic in
                // Atk2, Support in Support.
                if (hero.Hero.Master.Type == HeroType.Balanced)
                {
                    this._rateBonus += multiSkillSetting.Balance / 100f;
                }
                else
                {
                    switch (this.TeamSlot.SlotType)
                    {
                        case MasterSlotType.Def:
                            if (hero.Hero.Master.Type == HeroType.Defence)
                            {
                                this._rateBonus += (multiSkillSetting.Defense / 100f);
                            }
                            break;
                        case MasterSlotType.Atk1:
                            if (hero.Hero.Master.Type == HeroType.Attack)
                            {
                                this._rateBonus += (multiSkillSetting.PAtk / 100f);
                            }
                            break;
                        case MasterSlotType.Atk2:
                            if (hero.Hero.Master.Type == HeroType.Magic)
                            {
                                this._rateBonus += (multiSkillSetting.MAtk / 100f);
                            }
                            break;
                        case MasterSlotType.Support:
                            if (hero.Hero.Master.Type == HeroType.Support)
                            {
                                this._rateBonus += (multiSkillSetting.Support / 100f);
                            }
                            break;
                    }
                }
            }

            // Each team stat is the highest value among counted heroes, starting from 0, so a
            // negative value never takes it below 0.
            this.HeroStatsInfo.Patk = hero.HeroStatsInfo.Patk > this.HeroStatsInfo.Patk ? hero.HeroStatsInfo.Patk : this.HeroStatsInfo.Patk;
            this.HeroStatsInfo.Matk = hero.HeroStatsInfo.Matk > this.HeroStatsInfo.Matk ? hero.HeroStatsInfo.Matk : this.HeroStatsInfo.Matk;
            this.HeroStatsInfo.Def = hero.HeroStatsInfo.Def > this.HeroStatsInfo.Def ? hero.HeroStatsInfo.Def : this.HeroStatsInfo.Def;
            this.HeroStatsInfo.Spd = hero.HeroStatsInfo.Spd > this.HeroStatsInfo.Spd ? hero.HeroStatsInfo.Spd : this.HeroStatsInfo.Spd;
            this.HeroStatsInfo.CounterPercent = hero.HeroStatsInfo.CounterPercent > this.HeroStatsInfo.CounterPercent ? hero.HeroStatsInfo.CounterPercent : this.HeroStatsInfo.CounterPercent;
            this.HeroStatsInfo.CritPercent = hero.HeroStatsInfo.CritPercent > this.HeroStatsInfo.CritPercent ? hero.HeroStatsInfo.CritPercent : this.HeroStatsInfo.CritPercent;
            this.HeroStatsInfo.LethalPercent= hero.HeroStatsInfo.LethalPercent > this.HeroStatsInfo.LethalPercent ? hero.HeroStatsInfo.LethalPercent : this.HeroStatsInfo.LethalPercent;
            this.HeroStatsInfo.BlockPercent= hero.HeroStatsInfo.BlockPercent > this.HeroStatsInfo.BlockPercent ? hero.HeroStatsInfo.BlockPercent : this.HeroStatsInfo.BlockPercent;
            this.HeroStatsInfo.LifeStealPercent = hero.HeroStatsInfo.LifeStealPercent > this.HeroStatsInfo.LifeStealPercent ? hero.HeroStatsInfo.LifeStealPercent : this.HeroStatsInfo.LifeStealPercent;
            this.HeroStatsInfo.BonusDamagePercent = hero.HeroStatsInfo.BonusDamagePercent > this.HeroStatsInfo.BonusDamagePercent ? hero.HeroStatsInfo.BonusDamagePercent : this.HeroStatsInfo.BonusDamagePercent;
            this.HeroStatsInfo.BonusBlockDamagePercent = hero.HeroStatsInfo.BonusBlockDamagePercent > this.HeroStatsInfo.BonusBlockDamagePercent ? hero.HeroStatsInfo.BonusBlockDamagePercent : this.HeroStatsInfo.BonusBlockDamagePercent;
        }
        
        // Only the four base stats get the bonus, truncated to int: Patk 500 with two Attack
        // heroes in Atk1 at a PAtk setting of 10 gives a multiplier of 1.2 and 600; percent stats
        // keep the raw maximum.
        this.HeroStatsInfo.Patk = (int)(this.HeroStatsInfo.Patk * this.GetRateBonus());
        this.HeroStatsInfo.Matk = (int)(this.HeroStatsInfo.Matk * this.GetRateBonus());
        this.HeroStatsInfo.Def = (int)(this.HeroStatsInfo.Def * this.GetRateBonus());
        this.HeroStatsInfo.Spd = (int)(this.HeroStatsInfo.Spd * this.GetRateBonus());
    }

    //--------------------METHODS: ACTIONS--------------------
    protected override void AttackDone()
    {
        // The turn counter is released only when an animation was playing, after that animation is
        // reset.
        if (this.CurrentAnimation != null)
        {
            this.ResetCurrentAnimation();
            this.WillEndTurn();
        }
    }

    protected override void WillEndTurn()
    {
        // Releases one count on the battle's CallBackNextAction.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }

    public override void ActionBuyBack()
    {
        // Revives the team and every hero, and refills all active skills.
        this.IsDead = false;
        foreach (var hero in this.Heroes)
        {
            hero.ActionBuyBack();
        }
        foreach (var skill in this.SkillsActive)
        {
            skill.ResetFullSkill();
        }
    }

    public override bool CanCastSkill(SkillBattle skillBattle)
    {
        // Only an ultimate off cooldown, on a side the battle allows to use skills, with at least
        // one living hero neither stunned nor silenced, can be cast.
        if (!skillBattle.IsUltimate) return false;
        if (skillBattle.CurrentCD > 0 || !BattleManager.Instance.battleViewModel.CanUseSkill(this.IsTeam1))
        {
            return false;
        }
        foreach (var hero in this.Heroes)
        {
            if (hero.IsDead)
            {
                continue;
            }
            if (!BattleViewModel.HaveBuffAffects(hero.BuffsEffect, BuffControlEffectType.Stun) && !BattleViewModel.HaveBuffAffects(hero.BuffsEffect, BuffControlEffectType.Silence))
            {
                return true;
            }
        }
        return false;
    }
    
    private float GetRateBonus()
    {
        // A bonus of 0.25 gives a multiplier of 1.25; 0 leaves stats unchanged.
        return 1 + this._rateBonus;
    }
    
    public void SortListHeroes()
    {
        BattleManager.Instance.battleViewModel.SortListHeroesForTeam(this.Heroes);
        // ToList materializes the filtered heroes before Clear, since the lazy Where reads
        // HeroesCanAttack through Contains.
        var temp = this.Heroes.Where(hero => this.HeroesCanAttack.Contains(hero)).ToList();
        this.HeroesCanAttack.Clear();
        this.HeroesCanAttack.AddRange(temp);
    }

    public override List<HeroBattleViewModel> GetAllHeroes()
    {
        // Returns a new list of the heroes whose CanUse is true.
        return this.Heroes.Where(x => x.CanUse).ToList();
    }

    public override bool IsHero()
    {
        // A team unit reports that it is not a single hero.
        return false;
    }
    
}
