/*
 * A support unit tied to an owner hero, which it mirrors. It shares the owner's slot, stats object
 * and BonusZ, rebuilds copies of the owner's active skills and stands at a fixed offset from the
 * owner. Damage it takes is shown on the support with the owner's crit, lethal, block and miss
 * flags, and is applied to the owner. It has no death passives, cannot double attack and is never
 * countered. On death it becomes a soul unless the owner can reborn.
 */
using UnityEngine;

public class HeroBattleSupportViewModel : HeroBattleSupportViewModelBase
{
    public void InitHeroSupport(HeroBattleViewModel owner, MasterEnemySupport masterEnemySupport)
    {
        // Owner must be set before InitHero, because InitSkill reads Owner.SkillsActive.
        Owner = owner;
        SlotIndex = owner.SlotIndex;
        InitHero();
        // The x offset is mirrored for the second team. For example, InitPosX 3 becomes -3.
        var direction = IsTeam1 ? 1 : -1;
        var position = new Vector3(masterEnemySupport.InitPosX * direction, masterEnemySupport.InitPosY, masterEnemySupport.InitPosY);
        AnchorPositionDefault = Owner.AnchorPosition + position;
        AnchorPosition = AnchorPositionDefault;
        NextPositionModel = Owner.NextPositionModel + position;
        PositionModel = NextPositionModel;
        PositionView = NextPositionModel;
        Tick = BattleManager.Instance.battleViewModel.Tick;
        Velocity = Vector3.zero;
        HeroStatsInfo = Owner.HeroStatsInfo;
        // Joining Owner.Supports lets the owner's death take the support down with it.
        Owner.Supports.Add(this);
        BonusZ = Owner.BonusZ;
    }

    protected override void InitSkill()
    {
        var skillActives = Owner.SkillsActive;
        // Each of the owner's active skills is rebuilt for the support and kept only if
        // CanUseSkillActive allows it. A normal skill becomes SkillNormal.
        foreach (var skill in skillActives)
        {
            var skillNew = SkillFactory.Instance.CreateSkillBattle(skill.MasterSkill, this);
            if (BattleManager.Instance.battleViewModel.CanUseSkillActive(this, skillNew))
            {
                MaxSkillsActive.Add(skillNew);
                if (skillNew.IsNormal)
                {
                    SkillNormal = skillNew;
                }
            }

        }
        CheckSkillActive();
    }

    public override void Rebuild()
    {
        HeroStatsInfo = Owner.HeroStatsInfo;
    }

    public override void PrepareToStartTurn(bool isAutoSetCallback = true)
    {
        // Always raises the counter and casts at once, whatever isAutoSetCallback says.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        PerformSkill();
    }
    public override void ActionReborn(long hp, bool isAutoReborn = false)
    {
        IsDead = false;
        Execute(new RebornCommand());
        IsSoul = false;
        CheckChangeBackActionIdle();
        Direction = IsTeam1 ? 1 : -1;
        // An auto reborn walks back to the anchor. Otherwise the support is placed on it directly.
        if (isAutoReborn)
        {
            MoveBackToAnchorPointWhenReborn();
        }
        else
        {
            ResetPositionToAnchorPoint();
        }
        Rebuild();
    }

    public override void ActionTakeDamage(LeaderBattleViewModel caster, int value, bool isMainActionCast, bool isLastHit = false, bool canShowDamage = true, bool canIgnoreDef = false)
    {
        // Damage is shown on the support and then applied to a living owner with canShowDamage
        // false, so it is not shown twice. The hit reaction plays only if the owner survives.
        BattleManager.Instance.battleViewModel.ShowDamage(this, value, Owner.IsCrited, Owner.IsLethaled, Owner.IsBlocked, Owner.IsMissed, canIgnoreDef);
        if (Owner.IsDead)
        {
            return;
        }
        Owner.ActionTakeDamage(caster, value, isMainActionCast, isLastHit, false, false);
        if (!Owner.IsDead)
        {
            ActionDamaged();
        }
    }

    public override bool CanBeAttackCounter()
    {
        return false;
    }

    public override bool CanDoubleAttack()
    {
        return false;
    }

    public override bool IsHeroSupport()
    {
        return true;
    }

    protected override void CheckCritLethalOrBlock()
    {
        // do nothing
    }

    public override void CheckStartSkillPassiveWhenDeathForSummonIllusion(System.Action onComplete, DeadSide deadSide)
    {
        onComplete?.Invoke();
    }

    public override void CheckStartSkillPassiveWhenDeath(System.Action onComplete, DeadSide deadSide)
    {
        onComplete?.Invoke();
    }

    public override void StartSkillPassiveWhenDeathForSummonIllusion(DeadSide deadSide)
    {

    }

    public override void StartSkillPassiveWhenDeath(DeadSide deadSide)
    {

    }

    protected override void DeathDone()
    {

        // When the owner cannot reborn, the support turns into a soul and holds the counter for
        // the fade time plus 0.1. The closing Decrease runs on every call.
        if (IsDead)
        {
            bool canReborn = Owner.CanRebornSelf();
            if (!canReborn)
            {
                IsSoul = true;
                Execute(new ChangeToSoulCommand());
                BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
                BattleManager.Instance.battleViewModel.AddCallBack(GameDefine.TIME_TO_FADE_OUT_HERO + 0.1f, () =>
                {
                    BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
                });
            }
        }
        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }
}
