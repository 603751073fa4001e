/*
 * Summoned heroes spawned by an owner, in two modes. The short InitHeroSummon makes an Attack1Time
 * summon. That summon shares the owner's stats, appears at an offset from the owner and walks to
 * its anchor through AI. It then casts one chosen skill and fades out in WillEndTurn. The long
 * InitHeroSummon makes a Normal summon that takes the place of HeroIsReplaced: it hides that hero
 * and takes its slot and anchor. HandleRemove later gives the replaced hero back its visibility,
 * use and counter or double-attack state. Both modes join the battle's hero lists and keep
 * CallBackNextAction balanced with paired Increase and Decrease calls, many of them delayed
 * through AddCallBack. CanUsePassiveWhenDeath gates the death-passive and reborn overrides.
 */
using System.Linq;
using UnityEngine;

public class HeroBattleSummonViewModel : HeroBattleSummonViewModelBase
{
    /// <summary>
    /// Attack1Time is the short-lived summon that casts one skill. Normal is the summon that takes
    /// a hero's place.
    /// </summary>
    public enum EnumSummonType
    {
        Attack1Time,
        Normal
    }

    public EnumSummonType SummonType { get; private set; }

    /// <summary>
    /// Never set on the Attack1Time path, and it may be null on the Normal path too.
    /// </summary>
    public HeroBattleViewModel HeroIsReplaced { get; private set; }

    public MasterHeroSummon MasterHeroSummon { get; private set; }

    /// <summary>
    /// Set to true only by the Normal overload.
    /// </summary>
    public bool CanContinue { get; private set; }

    public bool CanUsePassiveWhenDeath { get; private set; }

    public bool IsSummonIllusion { get; private set; }

    /// <summary>
    /// The summon reuses the owner's own Hero object when the owner is a HeroBattleViewModel whose
    /// hero has the same MasterId and the matching kind: HeroEnemy for the Enemy type, UserHero
    /// otherwise. Any other owner yields a new hero at the owner's level, with rarity from
    /// GetRarityTypeActual.
    /// </summary>
    private void Init(MasterHeroSummon masterHeroSummon, LeaderBattleViewModel owner, int percentPower)
    {
        Owner = owner;
        MasterHeroSummon = masterHeroSummon;
        // A Scale of 0 or below keeps the existing scale.
        if (masterHeroSummon.Scale > 0)
        {
            Scale = masterHeroSummon.Scale;
        }
        IsTeam1 = owner.IsTeam1;
        if (masterHeroSummon.Type == HeroInitType.Enemy)
        {
            if (owner is HeroBattleViewModel heroHolder && heroHolder.Hero is HeroEnemy && masterHeroSummon.HeroId == heroHolder.Hero.MasterId)
            {
                Hero = heroHolder.Hero;
            }
            else
            {
                Hero = new HeroEnemy();
                Hero.MasterId = masterHeroSummon.HeroId;
                Hero.Level = owner.GetLevel();
                Hero.Rarity = Service<BattleService>.Instance.GetRarityTypeActual(Hero, owner.GetRarity());
            }
        }
        else
        {
            if (owner is HeroBattleViewModel heroHolder && heroHolder.Hero is UserHero && masterHeroSummon.HeroId == heroHolder.Hero.MasterId)
            {
                Hero = heroHolder.Hero;
            }
            else
            {
                Hero = new UserHero();
                Hero.MasterId = masterHeroSummon.HeroId;
                Hero.Level = owner.GetLevel();
                Hero.Rarity = Service<BattleService>.Instance.GetRarityTypeActual(Hero, owner.GetRarity());
                // Only a hero owner passes on its battle equipment. A COOP owner's IsHero returns
                // false.
                if (owner.IsHero())
                {
                    var heroSummon = (HeroBattleViewModel)owner;
                    Hero.SetEquipsForBattle(heroSummon.Hero.EquipsForBattle);
                }
            }
        }
        _powerPercent = percentPower;
        InitHero();
        Tick = BattleManager.Instance.battleViewModel.Tick;
        Velocity = Vector3.zero;
    }

    private void AddHero()
    {
        var heroes = IsTeam1 ? BattleManager.Instance.battleViewModel.Heroes : BattleManager.Instance.battleViewModel.HeroesEnemy;
        heroes.Add(this);
        BattleManager.Instance.battleViewModel.AllHeroes.Add(this);
        // Index is the position in AllHeroes after the append. For example, with 7 heroes already
        // listed, the summon gets 7.
        Index = BattleManager.Instance.battleViewModel.AllHeroes.Count - 1;
    }

    public void InitHeroSummon(MasterHeroSummon masterHeroSummon, LeaderBattleViewModel owner, int percentPower)
    {
        SummonType = EnumSummonType.Attack1Time;
        Init(masterHeroSummon, owner, percentPower);
        AddHero();
        // Balanced by the delayed Decrease in WillEndTurn for Attack1Time summons.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        // Shares the owner's stats object. Rebuild skips Attack1Time summons, so these stats are
        // never recomputed for them.
        HeroStatsInfo = owner.HeroStatsInfo;
        // The whole offset is scaled by owner.Direction. For example, InitPosX 2 with Direction -1
        // puts the summon 2 units to the owner's negative x side.
        NextPositionModel = owner.GetPosition() + new Vector3(masterHeroSummon.InitPosX, masterHeroSummon.InitPosY, masterHeroSummon.InitPosY) * owner.Direction;
        PositionModel = NextPositionModel;
        PositionView = PositionModel;
        AnchorPosition = owner.GetPosition() + new Vector3(masterHeroSummon.AnchorPosX, masterHeroSummon.AnchorPosY, masterHeroSummon.AnchorPosY) * owner.Direction;
        // Atk1 uses SkillNormal. Passive1 picks nothing and falls through to SkillNormal. Any
        // other type takes the first active skill of that type, or SkillNormal if none matches.
        if (MasterHeroSummon.SkillType == SkillType.Atk1)
        {
            SkillWillCast = SkillNormal;
        }
        else if (MasterHeroSummon.SkillType != SkillType.Passive1)
        {
            SkillWillCast = SkillsActive.FirstOrDefault(x => x.MasterSkill.SkillType == MasterHeroSummon.SkillType);
        }
        if (SkillWillCast == null)
        {
            SkillWillCast = SkillNormal;
        }
        // The owner's targets are appended, not substituted.
        MaxTargets.AddRange(owner.MaxTargets);
        ActionIdle();
        Direction = GetDirection(PositionModel, PositionModel);
        CanUsePassiveWhenDeath = false;
        // After TimeToWaitingToMoveToAnchorPoint, a summon away from its anchor starts moving at
        // SpeedToMoveToAnchorPoint, or at 1 if that is 0 or below, and AI schedules the skill when
        // it arrives. A summon already at its anchor schedules PerformSkill after
        // TimeToWaitingToAttack.
        BattleManager.Instance.battleViewModel.AddCallBack(masterHeroSummon.TimeToWaitingToMoveToAnchorPoint, () =>
        {
            if (!IsInAnchorPoint())
            {
                var speedToMoveToAnchorPoint = masterHeroSummon.SpeedToMoveToAnchorPoint <= 0 ? 1f : masterHeroSummon.SpeedToMoveToAnchorPoint;
                ActionMove(speedToMoveToAnchorPoint, AnchorPosition, MoveType.MoveToAnchorPointWhenSummon);
            }
            else
            {
                BattleManager.Instance.battleViewModel.AddCallBack(masterHeroSummon.TimeToWaitingToAttack, PerformSkill);
            }

        });
    }

    public void InitHeroSummon(MasterHeroSummon masterHeroSummon, LeaderBattleViewModel owner, int percentPower,
                                HeroBattleViewModel heroIsReplaced, int slotIndex, Vector3 anchorPosition, bool canUseSkillPassiveWhenDeath, bool isSummonIllusion = false)
    {
        SummonType = EnumSummonType.Normal;
        IsSummonIllusion = isSummonIllusion;
        Init(masterHeroSummon, owner, percentPower);
        CanUsePassiveWhenDeath = canUseSkillPassiveWhenDeath;
        HeroIsReplaced = heroIsReplaced;
        UserFormation = owner.UserFormation;
        CanContinue = true;
        // The boss flag is inherited only when the owner is the hero being replaced.
        if (owner == HeroIsReplaced)
        {
           IsBoss = HeroIsReplaced.IsBoss;
        }
        AddHero();
        if (HeroIsReplaced != null)
        {

            // The replaced hero is hidden, disabled, linked to this summon through HeroChild and
            // has its skeleton unloaded. HandleRemove undoes each of these steps.
            HeroIsReplaced.Visible = false;
            HeroIsReplaced.CanUse = false;
            HeroIsReplaced.HeroChild = this;
            IsSummonFriend = HeroIsReplaced.IsSummonFriend;
            HeroIsReplaced.Execute(new SetLoadOrUnloadSkeletonCommand()
            {
                IsLoad = false
            });
        }
        AnchorPositionDefault = anchorPosition;
        // The start position comes from AnchorPosition as it stands after CheckUpdateAnchorPoint
        // has run on the default.
        CheckUpdateAnchorPoint();
        NextPositionModel = AnchorPosition;
        PositionModel = NextPositionModel;
        PositionView = PositionModel;
        SlotIndex = slotIndex;
        ActionIdle();
        Direction = GetDirection(PositionModel, PositionModel);
        // Illusions do not take over the replaced hero's counter or double-attack state.
        if (!isSummonIllusion && HeroIsReplaced != null)
        {
            CheckPassDataWhenCanAttackCounterOrCanDoubleAttackNormal(HeroIsReplaced, this);
        }
        // In a fast battle the skill-icon UI is left untouched.
        if (!BattleManager.Instance.battleViewModel.IsFastBattle)
        {
            if (HeroIsReplaced != null)
            {
                var skillManager = BattleManager.Instance.battleViewModel.GetSkillManagerByLeader(HeroIsReplaced);
                BattleManager.Instance.battleViewModel.ListSkillBattleIconManager.Remove(skillManager);
            }
            BattleManager.Instance.battleViewModel.ClearSkillOnUI();
        }
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        // Holds the counter for TimeToFinishEffect. Unlike CreateEffectSummon, a zero time here is
        // used as given, with no fallback.
        BattleManager.Instance.battleViewModel.AddCallBack(masterHeroSummon.TimeToFinishEffect, BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease);
    }

    /// <summary>
    /// Copies only when at least one of the two flags is set. MaxTargets is appended, and the
    /// receiver's SkillWillCast is recomputed. It runs from replaced hero to summon on entry and
    /// back on removal.
    /// </summary>
    public static void CheckPassDataWhenCanAttackCounterOrCanDoubleAttackNormal(HeroBattleViewModel previousHero, HeroBattleViewModel nextHero)
    {
        if (previousHero.CanAttackCounter || previousHero.CanDoubleAttackNormal)
        {
            nextHero.CanAttackCounter = previousHero.CanAttackCounter;
            nextHero.CanDoubleAttackNormal = previousHero.CanDoubleAttackNormal;
            nextHero.DoubleAttackDamagePercentBonus = previousHero.DoubleAttackDamagePercentBonus;
            nextHero.SkillWillCast = nextHero.GetSkillNormalWillCast();
            nextHero.MaxTargets.AddRange(previousHero.MaxTargets);
        }
    }

    public void CreateEffectSummon()
    {
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        // A finish time of 0 or below becomes 2, and a SummonEffect of 0 falls back to the battle
        // config's RebornEffect.
        var finishTime = MasterHeroSummon.TimeToFinishEffect > 0 ? MasterHeroSummon.TimeToFinishEffect : 2;
        BattleManager.Instance.battleViewModel.AddCallBack(finishTime, BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease);
        var summonEffect = MasterHeroSummon.SummonEffect != 0 ? MasterHeroSummon.SummonEffect : BattleManager.Instance.battleViewModel.BattleConfigData.RebornEffect;
        BattleViewModel.CreateEffectBattleId(null, this, summonEffect, EffectPivotType.Bottom);
    }

    public override void Rebuild()
    {
        // An Attack1Time summon keeps the owner's shared stats untouched.
        if (SummonType != EnumSummonType.Attack1Time)
        {
            base.Rebuild();
        }
    }

    public override void AI()
    {
        // auto move to anchorpoint
        if (MoveState == MoveType.MoveToAnchorPointWhenSummon)
        {
            // Each AI call moves one step while the summon is in the anchor-move state. The call
            // that arrives switches to idle and schedules the skill, and a call made at the target
            // does nothing.
            if (!IsInTargetPosition(PositionModel))
            {
                MoveToTarget();
                if (IsInTargetPosition(PositionModel))
                {
                    ActionIdle();
                    BattleManager.Instance.battleViewModel.AddCallBack(MasterHeroSummon.TimeToWaitingToAttack, PerformSkill);
                }
            }
        }
        else base.AI();
    }

    public override void ActionDeath()
    {
        BattleManager.Instance.battleViewModel.ListHeroesDeathInTurn.Add(this);
        // The counter rises by one here. In the Hit or Attack state it is lowered again, so the
        // death takes over the count already held for that hit or attack. DeathDone releases the
        // count either way.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        if (State == HeroBattleState.Hit)
        {
            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        }
        if (State == HeroBattleState.Attack)
        {
            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        }
        if (SkillWillCast != null)
        {
            SkillWillCast.ResetSkill();
        }
        IsDead = true;
        RemoveAllBuff(false);
        Rebuild();
        State = HeroBattleState.Death;

        Velocity = Vector3.zero;
        // Snapping the position and target to NextPositionModel stops any further movement.
        PositionModel = NextPositionModel;
        _targetPoint = PositionModel;

        // generate slow motion
        if (CanUseSlowMotionWhenDeath())
        {
            var timeScaleBehaviour = BattleManager.Instance.battle.GetComponent<TimeScaleBehaviour>();
            if (timeScaleBehaviour != null) timeScaleBehaviour.StartBehaviour(0.1f, 3f);
        }

        ResetCurrentAnimation();
        CurrentAnimation = BattleViewModel.GetHeroBattleAnimationByAnimationTypeAndCheckCallback(_animations, AnimationType.Death);
        PlayVoice(AnimationType.Death);
        AudioManager.Instance.PlaySoundEffectByKey("death_se");
        Execute(new DeathCommand());
        KnockOut();
        foreach (var support in Supports)
        {
            // Attached supports die along with the summon.
            support.ActionDeath();
        }
        BattleManager.Instance.battleViewModel.RemoveHeroDead(this);
    }

    /// <summary>
    /// Slow motion needs a boss outside fast and realtime battles. The loop follows HeroIsReplaced
    /// through chained summons and gives false as soon as one can reborn itself or a summon has no
    /// replaced hero. For example, a boss summon A that replaces plain hero H and cannot reborn
    /// gives true.
    /// </summary>
    private bool CanUseSlowMotionWhenDeath()
    {
        if (!BattleManager.Instance.battleViewModel.IsFastBattle && !BattleManager.Instance.battleViewModel.IsBattleRealtime)
        {
            if (IsBoss)
            {
                HeroBattleViewModel value = this;
                while (value is HeroBattleSummonViewModel summon)
                {
                    var canReborn = value.CanRebornSelf();
                    if (!canReborn)
                    {
                        if (summon.HeroIsReplaced != null)
                        {
                            value = summon.HeroIsReplaced;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        return false;
    }

    protected override void DeathDone()
    {
        // Releases the count held since ActionDeath.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }

    public override void CheckStartSkillPassiveWhenDeathForSummonIllusion(System.Action onComplete, DeadSide deadSide)
    {
        if (!CanUsePassiveWhenDeath)
        {
            // onComplete is still invoked, so the caller's sequence continues even when the
            // passives are skipped.
            onComplete?.Invoke();
            return;
        }
        base.CheckStartSkillPassiveWhenDeathForSummonIllusion(onComplete, deadSide);
    }

    public override void CheckStartSkillPassiveWhenDeath(System.Action onComplete, DeadSide deadSide)
    {
        if (!CanUsePassiveWhenDeath)
        {
            onComplete?.Invoke();
            return;
        }
        base.CheckStartSkillPassiveWhenDeath(onComplete, deadSide);
    }

    public override void StartSkillPassiveWhenDeathForSummonIllusion(DeadSide deadSide)
    {
        if (!CanUsePassiveWhenDeath)
        {
            // Only passives marked for summon illusion run here.
            return;
        }
        foreach (var item in SkillsPassvie)
        {
            if (item.SkillDataDetail.IsSkillSummonIllusion)
            {
                item.StartPassiveDeathForSummonIllusion(deadSide);
            }
        }
    }

    public override void StartSkillPassiveWhenDeath(DeadSide deadSide)
    {
        if (!CanUsePassiveWhenDeath)
        {
            // Without death passives, a dead summon is reset and removed at once.
            if (IsDead)
            {
                Reset();
                Remove();
            }
            return;
        }
        // Becomes true if any non-illusion passive reports true through its callback. Only results
        // reported before StartPassiveDeath returns are seen by the check below.
        bool canRebornSelf = false;
        foreach (var item in SkillsPassvie)
        {
            if (!item.SkillDataDetail.IsSkillSummonIllusion)
            {
                item.StartPassiveDeath(deadSide, (result) =>
                {
                    if (!canRebornSelf && result)
                    {
                        canRebornSelf = result;
                    }
                });
            }
        }
        if (IsDead)
        {
            Reset();
            // A dead summon is reset in every case but removed only when no passive reborns it.
            if (!canRebornSelf)
            {
                Remove();
            }
        }
    }

    public override bool CanRebornSelf()
    {
        // Death passives off means the summon can never reborn itself.
        if (!CanUsePassiveWhenDeath)
        {
            return false;
        }
        return base.CanRebornSelf();
    }

    public override bool CanRebornSelfNextTime()
    {
        if (!CanUsePassiveWhenDeath)
        {
            return false;
        }
        return base.CanRebornSelfNextTime();
    }

    private void HandleRemove(bool isStartPassiveOwner = true)
    {
        // remove summon hero
        if (Owner.HeroesSummon.Contains(this))
        {
            Owner.HeroesSummon.Remove(this);
        }
        if (HeroChild != null)
        {
            return;
        }
        // Marks the summon removed, queues it for caching and takes it off its side's list.
        // AllHeroes is not touched here.
        IsRemoved = true;
        BattleManager.Instance.battleViewModel.HeroesWillBeCache.Add(this);
        var heroes = IsTeam1 ? BattleManager.Instance.battleViewModel.Heroes : BattleManager.Instance.battleViewModel.HeroesEnemy;
        heroes.Remove(this);
        if (HeroIsReplaced != null && HeroChild == null)
        {
            // Makes the replaced hero visible and usable again and hands the counter and
            // double-attack state back to it.
            HeroIsReplaced.Visible = true;
            HeroIsReplaced.CanUse = true;
            HeroIsReplaced.HeroChild = null;
            CheckPassDataWhenCanAttackCounterOrCanDoubleAttackNormal(this, HeroIsReplaced);
        }
        // For a Normal team-1 summon outside fast battle, its skill icons are cleared after delay
        // 1. The counter is held until then.
        if (!IsHeroSummonAttack1Time() && IsTeam1 && !BattleManager.Instance.battleViewModel.IsFastBattle)
        {
            BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
            BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
            {
                var skillManager = BattleManager.Instance.battleViewModel.GetSkillManagerByLeader(this);
                BattleManager.Instance.battleViewModel.ListSkillBattleIconManager.Remove(skillManager);
                BattleManager.Instance.battleViewModel.ClearSkillOnUI();
                BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
            });
        }
        // Passing false skips running the replaced hero's death passives and skeleton reload.
        if (HeroIsReplaced != null && HeroChild == null && isStartPassiveOwner)
        {
            if (!BattleManager.Instance.battleViewModel.IsForceBattle)
            {
                // Outside a force battle, the replaced hero runs its death-passive check and then
                // its passives with DeadSide.Self. Its skeleton is reloaded if it has no owner, or
                // if it is alive and has one.
                HeroIsReplaced.CheckStartSkillPassiveWhenDeath(() =>
                {
                    HeroIsReplaced.StartSkillPassiveWhenDeath(DeadSide.Self);
                    if (HeroIsReplaced.Owner == null)
                    {
                        HeroIsReplaced.Execute(new SetLoadOrUnloadSkeletonCommand()
                        {
                            IsLoad = true
                        });
                    }
                    else if (!HeroIsReplaced.IsDead && HeroIsReplaced.Owner != null)
                    {
                        HeroIsReplaced.Execute(new SetLoadOrUnloadSkeletonCommand()
                        {
                            IsLoad = true
                        });
                    }
                }, DeadSide.Self);
            }
            else
            {
                if (HeroIsReplaced is HeroBattleSummonViewModel summonHero)
                {
                    // In a force battle a replaced summon is removed as well, which in turn
                    // restores the hero it had replaced.
                    summonHero.Remove();
                }
                else
                {
                    HeroIsReplaced.Execute(new SetLoadOrUnloadSkeletonCommand()
                    {
                        IsLoad = true
                    });
                }
            }
        }
    }
    public void Remove(bool isStartPassiveOwner = true)
    {
        HandleRemove(isStartPassiveOwner);
    }

    public override void RemoveHeroDead(System.Collections.Generic.List<HeroBattleViewModel> heroesCanAttack, System.Collections.Generic.List<HeroBattleViewModel> heroesCanAttackWhenDeath)
    {
        // Only heroesCanAttack is changed. heroesCanAttackWhenDeath is left as it is.
        if (heroesCanAttack.Contains(this))
        {
            _ = heroesCanAttack.Remove(this);
        }
    }

    public override bool IsHeroSummonAttack1Time()
    {
        if (SummonType == EnumSummonType.Attack1Time)
        {
            return true;
        }
        return false;
    }

    public override bool CanDoubleAttack()
    {
        // Attack1Time summons never double attack and can never be countered. Normal summons
        // always allow both.
        if (SummonType == EnumSummonType.Attack1Time)
        {
            return false;
        }
        return true;
    }

    public override bool CanBeAttackCounter()
    {
        if (SummonType == EnumSummonType.Attack1Time)
        {
            return false;
        }
        return true;
    }

    protected override void WillEndTurn()
    {
        // An Attack1Time summon faces its last target point and idles. After TimeToWaitingToRemove
        // it plays the summon effect, which holds the counter on its own, and 0.2 later it hides
        // and releases the count taken in InitHeroSummon.
        if (SummonType == EnumSummonType.Attack1Time)
        {
            Direction = GetDirection(PositionModel, _targetPoint);
            ActionIdle();
            BattleManager.Instance.battleViewModel.AddCallBack(MasterHeroSummon.TimeToWaitingToRemove, () =>
            {
                CreateEffectSummon();
                BattleManager.Instance.battleViewModel.AddCallBack(0.2f, () =>
                {
                    Visible = false;
                    BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
                });
            });
        }
        else
        {
            base.WillEndTurn();
        }
    }
}
