using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A hero in battle: the leader's battle state with the hero's own data (Hero), its movement on the
/// field, its buffs, its summons and supports, and its death.
/// </summary>
public class HeroBattleViewModel : HeroBattleViewModelBase
{
    /// <summary>
    /// Why the hero is moving: it decides what the hero does once it reaches its target point.
    /// </summary>
    public enum MoveType
    {
        None,
        MovePassTarget,
        MoveToAnchorPointWhenPrepare,
        MoveToAnchorPointWhenSummon
    }

    public HeroBattleViewModel()
    {
        CanUse = true;
        CanSelect = true;
        ListEffectsOnView = new List<EffectBattle>();
    }

    public HeroBase Hero { get; set; }

    public MoveType MoveState { get; protected set; }

    public float MoveSpeed { get; protected set; }

    /// <summary>
    /// The battle tick the hero last acted on.
    /// </summary>
    public int Tick { get; set; }

    /// <summary>
    /// False while a summon stands in the hero's place: the hero neither acts nor is targeted.
    /// </summary>
    public bool CanUse { get; set; }

    public bool CanSelect { get; set; }

    /// <summary>
    /// The summon that stands in this hero's place, if any.
    /// </summary>
    public HeroBattleViewModel HeroChild { get; set; }

    public bool IsSummonFriend { get; set; }

    public bool IsBoss { get; set; }

    public bool HasAnimationAppear { get; set; }

    public SkillBattle SkillNormal { get; set; }

    /// <summary>
    /// Overall turns left before the hero can be brought back again.
    /// </summary>
    public int CooldownWhenRebornOverallTurn { get; set; }

    public HeroBasicStatsCompute HeroStatsInfoDefault { get; set; }

    public List<EffectBattle> ListEffectsOnView { get; private set; }

    /// <summary>
    /// The hero's animator, its stats (its level, rarity and equipment, by the power percent), its
    /// skills and animations; it starts at full health.
    /// </summary>
    public override void InitHero()
    {
        base.InitHero();
        MasterAnimatorData = Hero.HeroBaseAttr.MasterAnimator;
        HeroStatsInfoDefault = new HeroBasicStatsCompute
        {
            Hp = Hero.HeathPoint * PowerPercent / 100,
            Patk = Hero.PhysicAttack * PowerPercent / 100,
            Matk = Hero.MagicAttack * PowerPercent / 100,
            Def = Hero.Defence * PowerPercent / 100,
            Spd = Hero.Speed,
            CounterPercent = Hero.CounterPercent,
            CritPercent = Hero.CritPercent,
            LethalPercent = Hero.LethalPercent,
            BlockPercent = Hero.LethalPeBlockPercentrcent
        };
        InitSkill();
        InitHeroAnimation();
        Rebuild();
        CurrentHP = GetTotalHP();
    }

    /// <summary>
    /// The active skills of the hero's rarity, its normal attack among them, and its passives.
    /// </summary>
    protected override void InitSkill()
    {
        foreach (var masterSkill in Hero.HeroBaseAttr.ListSkillActive)
        {
            var skill = SkillFactory.Instance.CreateSkillBattle(masterSkill, this);
            MaxSkillsActive.Add(skill);
            if (skill.IsNormal && SkillNormal == null)
            {
                SkillNormal = skill;
            }
        }
        CheckSkillActive();
        for (var i = 0; i < SkillsActive.Count; i++)
        {
            SkillsActive[i].Index = i;
        }
        foreach (var masterSkill in Hero.HeroBaseAttr.ListSkillPassive)
        {
            SkillsPassvie.Add(SkillFactory.Instance.CreateSkillBattlePassive(masterSkill, this));
        }
    }

    /// <summary>
    /// As the team and co-op attackers do: each animation of the animator plays its events, and an
    /// attack or skill animation ends the attack and sets its skill's hits.
    /// </summary>
    protected override void InitHeroAnimation()
    {
        _animations.Clear();
        if (MasterAnimatorData == null)
        {
            return;
        }
        foreach (var masterAnimation in MasterAnimatorData.MasterAnimations)
        {
            var animation = new HeroBattleAnimation(masterAnimation);
            animation.Callback = PerformEventFromAnimation;
            _animations.Add(animation);
            if (masterAnimation.Type == AnimationType.Death)
            {
                animation.CallbackFinish = () =>
                {
                    ResetCurrentAnimation();
                    DeathDone();
                };
                continue;
            }
            if (masterAnimation.Type != AnimationType.Atk1 && masterAnimation.Type != AnimationType.Atk2 &&
                masterAnimation.Type != AnimationType.Skill1 && masterAnimation.Type != AnimationType.Skill2 &&
                masterAnimation.Type != AnimationType.Skill3 && masterAnimation.Type != AnimationType.Skill4 &&
                masterAnimation.Type != AnimationType.Skill5)
            {
                continue;
            }
            animation.CallbackFinish = AttackDone;
            var skill = GetSkillBattleByAnimationType(masterAnimation.Type);
            if (skill == null)
            {
                continue;
            }
            var count = masterAnimation.AllEvents.Count(x => x.Type == MasterEventType.CreateProjectile || x.Type == MasterEventType.DealDamage);
            skill.AttackEachTargetOnce = masterAnimation.AttackEachTargetOnce;
            if (count > 0)
            {
                skill.NumberDealDamageOfHero = masterAnimation.AttackEachTargetOnce ? 1 : count;
            }
            skill.CheckSetMaxPercentDealDamgeOfHero();
            if (masterAnimation.AllEvents.Any(x => x.Type == MasterEventType.Summon))
            {
                skill.SetNumberDealDamageActual(skill.MasterSkill, GetRarity(), masterAnimation.Type);
            }
        }
    }

    /// <summary>
    /// The stats in battle: the default stats with what the parameter changes standing on the hero
    /// add (a buff raises, a debuff lowers, by a share of the default stat or by units).
    /// </summary>
    public override void Rebuild()
    {
        var stats = HeroStatsInfoDefault;
        var bonus = HeroStatsBuffBonus = new HeroBasicStatsCompute();
        foreach (var buff in ListBuffs.Where(x => x.Master.StateType == SkillStateType.ChangeParameter))
        {
            var master = buff.Master;
            var sign = master.StateEffectType == BuffType.Debuff ? -1 : 1;
            Func<int, int> change = value => sign * (master.StatValueType == StatValueType.Percent ? value * master.StatValue / 100 : master.StatValue);
            switch (master.ParameterType)
            {
                case StateEffectParameterType.PhysicAtk: bonus.Patk += change(stats.Patk); break;
                case StateEffectParameterType.MagicAtk: bonus.Matk += change(stats.Matk); break;
                case StateEffectParameterType.Atk: bonus.Patk += change(stats.Patk); bonus.Matk += change(stats.Matk); break;
                case StateEffectParameterType.Def:
                    var def = change(stats.Def);
                    bonus.Def += def;
                    if (def > 0) bonus.DefIncrease += def; else bonus.DefDecrease -= def;
                    break;
                case StateEffectParameterType.Spd: bonus.Spd += change(stats.Spd); break;
            }
        }
        HeroStatsInfo = new HeroBasicStatsCompute
        {
            Hp = stats.Hp + bonus.Hp,
            Patk = stats.Patk + bonus.Patk,
            Matk = stats.Matk + bonus.Matk,
            Def = stats.Def + bonus.Def,
            Spd = stats.Spd + bonus.Spd,
            CounterPercent = stats.CounterPercent + bonus.CounterPercent,
            CritPercent = stats.CritPercent + bonus.CritPercent,
            LethalPercent = stats.LethalPercent + bonus.LethalPercent,
            BlockPercent = stats.BlockPercent + bonus.BlockPercent,
            MissPercent = stats.MissPercent + bonus.MissPercent,
            SpeedAttackPercent = stats.SpeedAttackPercent + bonus.SpeedAttackPercent,
            LifeStealPercent = stats.LifeStealPercent + bonus.LifeStealPercent
        };
        BattleManager.Instance.battleViewModel.RebuildForTeam(this);
    }

    public override int GetLevel()
    {
        return Hero != null ? Hero.Level : base.GetLevel();
    }

    public override RarityType GetRarity()
    {
        return Hero != null ? Hero.Rarity : base.GetRarity();
    }

    public override Vector3 GetPosition()
    {
        return PositionModel;
    }

    public override SkillBattle GetSkillNormal()
    {
        return SkillNormal;
    }

    /// <summary>
    /// The normal attack the hero casts next: its normal skill, or its first normal-type active
    /// skill when it has none.
    /// </summary>
    public SkillBattle GetSkillNormalWillCast()
    {
        if (SkillNormal != null)
        {
            return SkillNormal;
        }
        return SkillsActive.FirstOrDefault(x => x.IsNormal);
    }

    /// <summary>
    /// One battle tick: the hero moves toward its target point, its animation plays on (its events
    /// and its end), and its skills cool down.
    /// </summary>
    public override void Update(float tickInterval)
    {
        AI();
        if (CurrentAnimation != null)
        {
            CurrentAnimation.Update(tickInterval);
        }
        for (int i = 0; i < SkillsActive.Count; i++)
        {
            SkillsActive[i].Update(tickInterval);
        }
    }

    /// <summary>
    /// The attack animation has ended: as the team attackers do, the hero stands idle again and
    /// releases the hold its turn took.
    /// </summary>
    protected override void AttackDone()
    {
        if (CurrentAnimation != null)
        {
            ResetCurrentAnimation();
            WillEndTurn();
        }
    }

    /// <summary>
    /// The hero's turn is over: its turn state goes and the battle passes the turn on.
    /// </summary>
    protected override void ResetWhenEndTurn()
    {
        var isAttackNormal = IsUsingAttackNormal;
        Reset();
        BattleManager.Instance.battleViewModel.EndTurnForUnit(isAttackNormal);
    }

    /// <summary>
    /// The hero's attack starts: it is attacking until its turn ends and it stands idle again.
    /// </summary>
    public override void ActionAttack()
    {
        State = HeroBattleState.Attack;
        base.ActionAttack();
    }

    public override void ActionIdle()
    {
        if (IsDead)
        {
            return;
        }
        State = HeroBattleState.Idle;
        Execute(new IdleCommand());
    }

    /// <summary>
    /// A hit on the hero: a miss does nothing; else the damage (less the hero's defence unless the
    /// hit ignores it, never under the battle's least share of the hit nor under 1) shows and comes
    /// off its health, and a hero left with none dies.
    /// </summary>
    public override void ActionTakeDamage(LeaderBattleViewModel caster, int value, bool isMainActionCast, bool isLastHit = false, bool canShowDamage = true, bool canIgnoreDef = false)
    {
        if (IsDead)
        {
            return;
        }
        var battle = BattleManager.Instance.battleViewModel;
        if (IsMissed)
        {
            if (canShowDamage)
            {
                battle.ShowDamage(this, 0, false, false, false, true, canIgnoreDef);
            }
            return;
        }
        var damage = IsCrited ? (int)(value * battle.CritBonus()) : value;
        if (!canIgnoreDef)
        {
            var least = battle.BattleConfigData != null ? damage * battle.BattleConfigData.MinDamagePercent / 100 : 0;
            damage = Mathf.Max(damage - GetTotalDef(), least);
        }
        damage = Mathf.Max(1, damage);
        if (canShowDamage)
        {
            battle.ShowDamage(this, damage, IsCrited, IsLethaled, IsBlocked, false, canIgnoreDef);
        }
        battle.ActionTakeDamagedForHero(this, damage, (int)CurrentHP);
        if (CurrentHP <= 0)
        {
            ActionDeath();
        }
        else
        {
            ActionDamaged();
        }
    }

    public override void ActionHeal(long value, bool isLastHit = false, LeaderBattleViewModel caster = null)
    {
        if (IsDead)
        {
            return;
        }
        SetHP((int)(CurrentHP + value));
    }

    public override void ActionDamaged()
    {
        if (State == HeroBattleState.Attack)
        {
            return;
        }
        State = HeroBattleState.Hit;
        Execute(new HitCommand());
        State = HeroBattleState.Idle;
    }

    /// <summary>
    /// The hero comes back with the health given (full when none is), at its anchor or walking to
    /// it.
    /// </summary>
    public override void ActionReborn(long hp, bool isAutoReborn = false)
    {
        IsDead = false;
        IsSoul = false;
        SetHP(hp > 0 ? (int)hp : GetTotalHP());
        Execute(new RebornCommand());
        Direction = IsTeam1 ? 1 : -1;
        if (isAutoReborn)
        {
            MoveBackToAnchorPointWhenReborn();
        }
        else
        {
            ResetPositionToAnchorPoint();
        }
        CheckChangeBackActionIdle();
    }

    /// <summary>
    /// The battle is continued (bought back): the hero is whole again.
    /// </summary>
    public override void ActionBuyBack()
    {
        RemoveAllBuff(false);
        Rebuild();
        ActionReborn(GetTotalHP());
    }

    public bool HaveStun()
    {
        return BuffsEffect != null && BuffsEffect.ContainsKey(BuffControlEffectType.Stun) && BuffsEffect[BuffControlEffectType.Stun] > 0;
    }

    /// <summary>
    /// Each tick the hero moves toward its target point while it has one to reach, and stops on
    /// arrival.
    /// </summary>
    public virtual void AI()
    {
        if (MoveState == MoveType.None)
        {
            return;
        }
        if (!IsInTargetPosition(PositionModel))
        {
            MoveToTarget();
        }
        if (IsInTargetPosition(PositionModel))
        {
            MoveState = MoveType.None;
            ActionIdle();
        }
    }

    public override void ActionMove(float speed, Vector3 targetPoint, MoveType moveType, bool isChangeAnim = true)
    {
        MoveSpeed = speed;
        TargetPoint = targetPoint;
        MoveState = moveType;
        Direction = GetDirection(PositionModel, targetPoint);
        if (isChangeAnim)
        {
            Execute(new MoveCommand());
        }
    }

    /// <summary>
    /// One step of MoveSpeed toward the target point, never past it.
    /// </summary>
    public void MoveToTarget()
    {
        var distance = Vector3.Distance(PositionModel, TargetPoint);
        NextPositionModel = distance <= MoveSpeed
            ? TargetPoint
            : PositionModel + (TargetPoint - PositionModel) * (MoveSpeed / distance);
        PositionModel = NextPositionModel;
        PositionView = PositionModel;
    }

    public bool IsInTargetPosition(Vector3 position)
    {
        return IsEqualPoint(position, TargetPoint);
    }

    public bool IsInAnchorPoint()
    {
        return IsEqualPoint(PositionModel, AnchorPosition);
    }

    /// <summary>
    /// The anchor follows the default anchor of the hero's slot, raised by its BonusZ.
    /// </summary>
    public void CheckUpdateAnchorPoint()
    {
        AnchorPosition = AnchorPositionDefault + new Vector3(0, 0, BonusZ);
    }

    /// <summary>
    /// The dead hero shown as a soul until it is brought back.
    /// </summary>
    public bool IsSoul { get; set; }

    /// <summary>
    /// A hero brought back while not attacking goes back to its idle pose.
    /// </summary>
    public void CheckChangeBackActionIdle()
    {
        if (State != HeroBattleState.Attack)
        {
            ActionIdle();
        }
    }

    /// <summary>
    /// A hero brought back on its own walks to its anchor; a speed of zero or less would never
    /// reach it, so 1 is used instead.
    /// </summary>
    public void MoveBackToAnchorPointWhenReborn()
    {
        if (IsInAnchorPoint())
        {
            return;
        }
        ActionMove(MoveSpeed > 0 ? MoveSpeed : 1f, AnchorPosition, MoveType.MoveToAnchorPointWhenPrepare);
    }

    /// <summary>
    /// The hero stands on its anchor at once.
    /// </summary>
    public void ResetPositionToAnchorPoint()
    {
        MoveState = MoveType.None;
        TargetPoint = AnchorPosition;
        NextPositionModel = AnchorPosition;
        PositionModel = AnchorPosition;
        PositionView = PositionModel;
    }

    public void SetHP(int hp)
    {
        CurrentHP = Mathf.Clamp(hp, 0, GetTotalHP());
    }

    /// <summary>
    /// Creates the buff the command carries, keeps it in ListBuffs (the stats take it in) and asks
    /// the view to show it.
    /// </summary>
    public override void CreateBuffBattle(CreateBuffBattleCommand command)
    {
        base.CreateBuffBattle(command);
        var buff = new BuffBattle(command);
        ListBuffs.Add(buff);
        Rebuild();
        Execute(new CreateBuffBattleViewCommand { BuffBattle = buff, Owner = this });
    }

    /// <summary>
    /// Shows again the buffs the hero carries (a view made again, as after a reconnect).
    /// </summary>
    public void CheckCreateBuffView()
    {
        foreach (var buff in ListBuffs)
        {
            Execute(new CreateBuffBattleViewCommand { BuffBattle = buff, Owner = this });
        }
    }

    /// <summary>
    /// Removes the buffs that can be removed; with isRemoveNeverRemove the whole-battle ones go too.
    /// </summary>
    public void RemoveAllBuff(bool isRemoveNeverRemove)
    {
        ListBuffs.RemoveAll(x => isRemoveNeverRemove || !x.IsNeverRemoved);
        if (ListBuffs.Count == 0)
        {
            BuffsEffect.Clear();
        }
    }

    /// <summary>
    /// The hero is invisible while an Untargetable effect stands on it (SkillEngine then targets it
    /// last); the view shows it.
    /// </summary>
    public void CheckInvisible()
    {
        IsInvisible = BattleViewModel.HaveBuffAffects(BuffsEffect, BuffControlEffectType.Untargetable);
        HasBuffInvisible = IsInvisible;
    }

    /// <summary>
    /// An overall turn passes: the buffs counted in overall turns lose a step and the expired ones
    /// go, and the cooldown before the hero can be brought back again counts down.
    /// </summary>
    public void HandleOverallTurn()
    {
        foreach (var buff in ListBuffs.Where(x => x.Master.DurationType == DurationType.OverallTurn))
        {
            buff.DescreaseDuration();
        }
        if (ListBuffs.RemoveAll(x => x.IsExpired) > 0)
        {
            Rebuild();
        }
        if (CooldownWhenRebornOverallTurn > 0)
        {
            CooldownWhenRebornOverallTurn--;
        }
    }

    public void RemoveAllDeBuff()
    {
        ListBuffs.RemoveAll(x => !x.IsNeverRemoved && x.Master.StateEffectType == BuffType.Debuff);
    }

    /// <summary>
    /// Creates the supports the hero's master data names, through the factory the caller gives
    /// (the supports' data and the team they join).
    /// </summary>
    public void CheckCreateHeroSupport(Func<HeroBase, bool, HeroBattleSupportViewModel> createSupport)
    {
        if (Hero == null)
        {
            return;
        }
        var masterSupports = Hero.Supports();
        if (masterSupports == null)
        {
            return;
        }
        foreach (var masterSupport in masterSupports)
        {
            var heroSupport = new HeroEnemy();
            heroSupport.MasterId = masterSupport.EnemyId;
            heroSupport.Level = GetLevel();
            heroSupport.Rarity = GetRarity();
            var support = createSupport(heroSupport, IsTeam1);
            support.InitHeroSupport(this, masterSupport);
        }
    }

    /// <summary>
    /// Plays the main sound of the hero's animation of that type, if it has one.
    /// </summary>
    protected void PlayVoice(AnimationType animationType)
    {
        HeroBattleAnimation animation = BattleViewModel.GetHeroBattleAnimationByAnimationType(_animations, animationType);
        if (animation == null)
        {
            return;
        }
        var voice = animation.MasterAnimation.AllEvents.FirstOrDefault(x => x.Type == MasterEventType.MainSound);
        if (voice != null)
        {
            BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(voice.SoundId, false);
        }
    }

    /// <summary>
    /// The dead hero is knocked out of the battle: no target, no move, its health bar off.
    /// </summary>
    protected void KnockOut()
    {
        ClearTarget();
        MoveState = MoveType.None;
        Execute(new DisableHealthBarCommand());
    }

    /// <summary>
    /// Death holds the next action until DeathDone; the hero's skill stops, its buffs go, and its
    /// supports die with it.
    /// </summary>
    public override void ActionDeath()
    {
        BattleManager.Instance.battleViewModel.ListHeroesDeathInTurn.Add(this);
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
        PositionModel = NextPositionModel;
        _targetPoint = PositionModel;

        ResetCurrentAnimation();
        CurrentAnimation = BattleViewModel.GetHeroBattleAnimationByAnimationTypeAndCheckCallback(_animations, AnimationType.Death);
        if (CurrentAnimation == null)
        {
            // With no death animation to wait for, the death has played out on the next tick.
            BattleManager.Instance.battleViewModel.AddCallBack(0, DeathDone);
        }
        PlayVoice(AnimationType.Death);
        Execute(new DeathCommand());
        KnockOut();
        foreach (var support in Supports)
        {
            support.ActionDeath();
        }
        BattleManager.Instance.battleViewModel.RemoveHeroDead(this);
    }

    /// <summary>
    /// Called once the hero's death has played out: the hold taken in ActionDeath is released.
    /// </summary>
    protected virtual void DeathDone()
    {
        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Whether a death passive of the hero brings it back.
    /// </summary>
    public override bool CanRebornSelf()
    {
        return SkillsPassvie.Any(x => x.CanRebornSelf());
    }

    /// <summary>
    /// Whether the hero can still bring itself back on a later death.
    /// </summary>
    public virtual bool CanRebornSelfNextTime()
    {
        return CanRebornSelf();
    }

    /// <summary>
    /// Takes this hero, once dead, out of the lists of heroes that can attack.
    /// </summary>
    public virtual void RemoveHeroDead(List<HeroBattleViewModel> heroesCanAttack, List<HeroBattleViewModel> heroesCanAttackWhenDeath)
    {
        if (heroesCanAttack.Contains(this))
        {
            heroesCanAttack.Remove(this);
        }
        if (!CanRebornSelfNextTime() && heroesCanAttackWhenDeath.Contains(this))
        {
            heroesCanAttackWhenDeath.Remove(this);
        }
    }
    /// <summary>
    /// Set on the hero that counters; run once its counter has ended (EndTurnWhenAttackCounter).
    /// </summary>
    public Action CallbackWhenAttackCounterDone { get; set; }

    /// <summary>
    /// The counter ends a time unit later, as a turn does: the roll flags, the effects and the
    /// counter's own turn state go (Reset, not ResetWhenEndTurn, which may end the side's turn),
    /// then the battle goes on through the callback it set, taken off first so it runs once.
    /// </summary>
    public override void EndTurnWhenAttackCounter()
    {
        BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
        {
            ResetAfterEachTimeAttackDone();
            if (BattleManager.Instance.battleViewModel.ResetEffects != null)
            {
                BattleManager.Instance.battleViewModel.ResetEffects();
            }
            Reset();
            var callback = CallbackWhenAttackCounterDone;
            CallbackWhenAttackCounterDone = null;
            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Takes off the effects shown on the hero (each one leaves ListEffectsOnView as it goes).
    /// </summary>
    public void ResetEffects()
    {
        foreach (var effect in ListEffectsOnView.ToList())
        {
            if (effect != null)
            {
                effect.OnDestroyEffect();
            }
        }
        ListEffectsOnView.Clear();
    }
}
