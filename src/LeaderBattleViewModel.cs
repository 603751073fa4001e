/*
 * Holds one combatant's battle state and runs its turn: targets, active and passive skills, buffs,
 * stats, animations and camera work. A turn begins in PrepareToStartTurn, which registers an
 * end-of-turn callback and schedules PerformSkill. PerformSkill narrows MaxTargets (filled by
 * FindTargets) into Targets, picks the attack animation, starts the skill, rolls crit, lethal,
 * block and miss onto each target, and reaches ActionPrepareToAttack and ActionAttack. Animation
 * events come back through PerformEventFromAnimation and become effect commands or calls on the
 * cast skill. Battle-wide state lives on BattleManager.Instance.battleViewModel, including the
 * CallBackNextAction counter that several steps raise and lower. InitHero must run first because
 * it creates the lists and stat holders; Reset and ClearTarget clear the per-turn state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Core.MVVM;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LeaderBattleViewModel : LeaderBattleViewModelBase
{
    #region Public variables

    //Hero

    public List<HeroBattleViewModel> Targets { get; set; }

    /// <summary>
    /// Every target found by FindTargets for the pending skill. FindTargets appends, so repeated
    /// calls accumulate until ClearTarget or Reset empties the list. ClearTarget also clears the
    /// per-target roll flags through this list.
    /// </summary>
    public List<HeroBattleViewModel> MaxTargets { get; set; }

    /// <summary>
    /// Targets a player may choose among. FindTargetsCanAttack appends to it, and Reset and
    /// ClearTarget empty it.
    /// </summary>
    public List<HeroBattleViewModel> MaxTargetsCanPick { get; set; }

    public MasterAnimator MasterAnimatorData { get; set; }

    /// <summary>
    /// All active skills of the combatant, including those marked UsedToChange. CheckSkillActive
    /// sorts this list, and the SkillType overload of ChangeFromSkillToSkill looks up replacement
    /// skills here.
    /// </summary>
    public List<SkillBattle> MaxSkillsActive { get; set; }

    /// <summary>
    /// Skills currently usable: the entries of MaxSkillsActive without UsedToChange, later swapped
    /// in place by the ChangeFromSkillToSkill overloads.
    /// </summary>
    public List<SkillBattle> SkillsActive { get; set; }

    /// <summary>
    /// Passive skills walked by the passive check and start methods further down.
    /// </summary>
    public List<SkillBattlePassive> SkillsPassvie { get; set; }

    public List<BuffBattle> ListBuffs { get; set; }

    /// <summary>
    /// Both team lists are public fields rather than properties; InitHero creates them and Reset
    /// clears them.
    /// </summary>
    public List<int> TeamsCanPick;

    public List<int> TeamsArePicking;

    public bool IsDefSlot { get; set; }

    protected bool _isInvisible;

    /// <summary>
    /// Virtual, so a derived type can replace the rule; here it only mirrors _isInvisible.
    /// </summary>
    public virtual bool IsInvisible
    {
        get { return _isInvisible; }
        set { _isInvisible = value; }
    }

    public UserFormation UserFormation { get; set; }

    public bool IsUsingAttackNormal { get; set; }

    public SkillBattle SkillWillCast { get; set; }

    HeroBattleAnimation _currentAnimation;

    /// <summary>
    /// Assigning a non-null animation through this setter starts it at once. ActionAttack writes
    /// the field directly and calls Start itself, with the same result.
    /// </summary>
    public HeroBattleAnimation CurrentAnimation
    {
        get
        {
            return _currentAnimation;
        }

        protected set
        {
            _currentAnimation = value;
            if (_currentAnimation != null)
            {
                _currentAnimation.Start();
            }
        }
    }


    protected HeroBattleAnimation _animationAttackWillUse;

    /// <summary>
    /// Write-only from outside. PerformSkill also picks it from _animations by attack type,
    /// ActionPrepareToAttack reads its MasterAnimation for root motion and camera duration, and
    /// Reset clears it.
    /// </summary>
    public HeroBattleAnimation AnimationAttackWillUse
    {
        set
        {
            _animationAttackWillUse = value;
        }
    }

    protected List<HeroBattleAnimation> _animations;

    public List<HeroBattleAnimation> Animations
    {
        get
        {
            return _animations;
        }
    }

    /// <summary>
    /// Camera-work clip delivered asynchronously in PerformSkill. While it is null,
    /// ActionPrepareToAttack skips the camera focus and Reset skips refocusing on all characters.
    /// </summary>
    protected AnimationClip _animationClip;

    public AnimationClip AnimationClip
    {
        set { _animationClip = value; }
    }

    public AttackType AttackType { get; set; }
    public Vector3 PositionModel { get; set; }

    protected Vector3 _targetPoint;
    /// <summary>
    /// Point the combatant should face when the turn ends; WillEndTurn passes it to GetDirection.
    /// </summary>
    public Vector3 TargetPoint
    {
        get { return _targetPoint; }

        set
        {
            _targetPoint = value;
        }
    }
    
    public Vector3 NextPositionModel { get; set; }

    public Vector3 AnchorPosition { get; set; }

    public Vector3 AnchorPositionDefault { get; set; }

    public float BonusZ { get; protected set; }

    public Dictionary<BuffControlEffectType, int> BuffsEffect { get; set; }

    public bool IsDead { get; set; }

    /// <summary>
    /// Virtual hook; the base class returns exactly IsDead.
    /// </summary>
    public virtual bool IsDeadAndCanUse
    {
        get { return IsDead; }
    }

    public bool IsRemoved { get; set; }

    /// <summary>
    /// InitHero sets this to 1 for team 1 and -1 for team 2, and sets FoeCamp to its negation.
    /// TargetCamp relies on that sign pairing.
    /// </summary>
    public int Camp { get; set; }

    public int FoeCamp { get; set; }

    public bool IsTeam1 { get; set; }

    public bool IsAuto { get; set; }

    public HeroBasicStatsCompute HeroStatsInfo { get; set; }

    public HeroBasicStatsCompute HeroStatsBuffBonus { get; set; }

    public ValueBonus ValueBonus { get; set; }

    public int ReflectDamage { get; set; }

    public int Index { get; set; }

    public int SlotIndex { get; set; }

    public bool CanDoubleAttackNormal { get; set; }

    public bool CanAttackCounter { get; set; }

    public bool IsDoubleAttackNormal { get; set; }

    public bool IsAttackCounter { get; set; }

    /// <summary>
    /// Returned to 0 by InitHero and by Reset.
    /// </summary>
    public float DoubleAttackDamagePercentBonus { get; set; }

    /// <summary>
    /// Roll results are stored on the target. CheckCritLethalOrBlock writes them onto each target,
    /// and ClearTarget and ResetAfterEachTimeAttackDone clear them again.
    /// </summary>
    public bool IsCrited { get; set; }

    public bool IsLethaled { get; set; }

    public bool IsBlocked { get; set; }

    public bool IsMissed { get; set; }

    /// <summary>
    /// Starts at 100 and is exposed read-only through PowerPercent.
    /// </summary>
    protected  int _powerPercent = 100;

    /// <summary>
    /// CreateBuffBattleOnTarget follows this link to move buffs from a support unit onto its hero
    /// owner.
    /// </summary>
    public LeaderBattleViewModel Owner { get; protected set; }

    public List<HeroBattleSummonViewModel> HeroesSummon { get; set; }

    public List<HeroBattleSupportViewModel> Supports { get; set; }

    #endregion

    #region Private variables

    /// <summary>
    /// Created in InitHero and cleared by ResetPercentBonus.
    /// </summary>
    protected BonusParamaterInBattle _bonusParamaterInBattle;

    #endregion

    #region Public methods

    /// <summary>
    /// Level, rarity and default attack and defence are fixed base values here; each method is
    /// virtual, so a derived type can return real data.
    /// </summary>
    public virtual int GetLevel()
    {
        return 1;
    }

    public virtual RarityType GetRarity()
    {
        return RarityType.One;
    }

    public int PowerPercent
    {
        get
        {
            return _powerPercent;
        }
    }

    /// <summary>
    /// Must run before any other method, because every list, dictionary and stat holder the class
    /// uses is created here and nowhere else in this class.
    /// </summary>
    public virtual void InitHero()
    {
        HeroStatsInfo = new HeroBasicStatsCompute();
        HeroStatsBuffBonus = new HeroBasicStatsCompute();

        _bonusParamaterInBattle = new BonusParamaterInBattle();
        ValueBonus = new ValueBonus();

        // Example: team 1 gets Camp 1, FoeCamp -1 and Direction 1, and team 2 gets the opposite
        // signs.
        Camp = IsTeam1 ? 1 : -1;
        FoeCamp = -Camp;

        _animations = new List<HeroBattleAnimation>();

        Targets = new List<HeroBattleViewModel>();
        MaxTargets = new List<HeroBattleViewModel>();
        MaxTargetsCanPick = new List<HeroBattleViewModel>();
        ListBuffs = new List<BuffBattle>();
        BuffsEffect = new Dictionary<BuffControlEffectType, int>();

        MaxSkillsActive = new List<SkillBattle>();
        SkillsActive = new List<SkillBattle>();
        SkillsPassvie = new List<SkillBattlePassive>();

        HeroesSummon = new List<HeroBattleSummonViewModel>();

        TeamsCanPick = new List<int>();
        TeamsArePicking = new List<int>();

        // The team's auto-cast setting is copied once here. Later changes to the battle-wide
        // setting reach this combatant only if IsAuto is assigned again.
        IsAuto = IsTeam1
            ? BattleManager.Instance.battleViewModel.IsAutoCastForTeam1
            : BattleManager.Instance.battleViewModel.IsAutoCastForTeam2;

        Direction = IsTeam1 ? 1 : -1;

        Supports = new List<HeroBattleSupportViewModel>();

        DoubleAttackDamagePercentBonus = 0;
    }

    protected virtual void InitSkill()
    {

    }

    protected void SortSkill()
    {
        // Orders skills by the numeric value of SkillType. For example, types 3, 1, 2 become 1, 2,
        // 3. List.Sort is not stable, so skills of equal type may swap places.
        MaxSkillsActive.Sort((x, y) => ((int)x.SkillType).CompareTo((int)y.SkillType));
    }

    /// <summary>
    /// Sorts MaxSkillsActive first, so SkillsActive receives skills in SkillType order. Skills
    /// flagged UsedToChange stay only in MaxSkillsActive, where ChangeFromSkillToSkill can find
    /// them later.
    /// </summary>
    protected void CheckSkillActive()
    {
        SortSkill();

        foreach (var skill in MaxSkillsActive)
        {
            if (!skill.MasterSkill.UsedToChange)
            {
                // Appends to SkillsActive without clearing it, so the list must start empty, as
                // InitHero leaves it.
                SkillsActive.Add(skill);
            }
        }
    }

    protected virtual void InitHeroAnimation()
    {

    }

    public virtual int GetAtkDefault()
    {
        return 100;
    }

    public virtual int GetDefDefault()
    {
        return 100;
    }

    /// <summary>
    /// GetDamage, GetMagicAtk and GetPhysicAtk branch on this value. With the base result of
    /// Physic, GetMagicAtk returns 0 and GetDamage returns Patk.
    /// </summary>
    public virtual HeroSubType GetSubType()
    {
        return HeroSubType.Physic;
    }

    public virtual void Rebuild()
    {

    }

    public virtual void Update(float tickInterval)
    {

    }

    protected void ResetPercentBonus()
    {
        _bonusParamaterInBattle.Reset();
    }

    public virtual string GetName() { return string.Empty; }

    /// <summary>
    /// Adds the bonus to Patk for PAtk damage and to Matk for every other damage type, then
    /// truncates to int. Example: Patk 500 with value 120 and PAtk gives 620.
    /// </summary>
    public int GetTotalAtk(long value, SkillDamageType damageType)
    {
        float atk = 0;

        if (damageType == SkillDamageType.PAtk)
        {
            atk = HeroStatsInfo.Patk + value;
        }
        else
        {
            atk = HeroStatsInfo.Matk + value;
        }

        return (int)atk;
    }

    public int GetDamage()
    {
        var subType = GetSubType();

        if (subType == HeroSubType.Physic)
        {
            return HeroStatsInfo.Patk;
        }
        else
        {
            return HeroStatsInfo.Matk;
        }
    }

    public int GetMagicAtk()
    {
        var subType = GetSubType();

        if (subType == HeroSubType.Physic)
        {
            return 0;
        }
        else
        {
            return HeroStatsInfo.Matk;
        }
    }

    public int GetPhysicAtk()
    {
        var subType = GetSubType();

        if (subType == HeroSubType.Physic)
        {
            return HeroStatsInfo.Patk;
        }
        else
        {
            return 0;
        }
    }

    public int GetTotalDef()
    {
        return HeroStatsInfo.Def;
    }

    public int GetTotalDefDefault()
    {
        // Strips buff bonuses from the current defence. Example: Def 300 with a buff Def of 50
        // gives 250.
        return HeroStatsInfo.Def - HeroStatsBuffBonus.Def;
    }

    public int GetDefIncrease()
    {
        return HeroStatsBuffBonus.DefIncrease;
    }

    public int GetDefDecrease()
    {
        return HeroStatsBuffBonus.DefDecrease;
    }

    public int GetTotalDefBonus()
    {
        return HeroStatsBuffBonus.Def;
    }

    public int GetTotalHP()
    {
        return HeroStatsInfo.Hp;
    }

    /// <summary>
    /// Turns a selection type into a camp sign relative to this combatant. The result depends on
    /// FoeCamp, so InitHero must have run first.
    /// </summary>
    public int TargetCamp(TargetSelectionType type)
    {
        int camp = 0;

        switch (type)
        {
            case TargetSelectionType.All:
                camp = 0;
                break;
            case TargetSelectionType.Enemy:
                camp = -1;
                break;
            case TargetSelectionType.Ally:
                camp = 1;
                break;
            case TargetSelectionType.Self:
                camp = 1;
                break;
            case TargetSelectionType.MasterTarget:
                break;
            case TargetSelectionType.Panel:
                camp = 1;
                break;
            case TargetSelectionType.HeroInPanel:
                camp = 1;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Traced for team 1 (FoeCamp -1). Enemy gives -1 * -1 * -1 = -1, the foe camp. Ally, Self,
        // Panel and HeroInPanel give -1 * 1 * -1 = 1, the own camp. All and MasterTarget leave
        // camp at 0 and return 0. Unlisted values throw.
        return FoeCamp * camp * -1;
    }

    /// <summary>
    /// Each chance check draws a fresh value from GetRate and succeeds when that value is at or
    /// below the matching percent stat, so a tie counts as success. Only CanUseCrit is virtual.
    /// </summary>
    public bool CanUseLethal()
    {
        return BattleManager.Instance.battleViewModel.GetRate() <= HeroStatsInfo.LethalPercent;
    }

    public bool CanMiss()
    {
        return BattleManager.Instance.battleViewModel.GetRate() <= HeroStatsInfo.MissPercent;
    }

    public virtual bool CanUseCrit()
    {
        return BattleManager.Instance.battleViewModel.GetRate() <= HeroStatsInfo.CritPercent;
    }

    public bool CanUseBlock()
    {
        return BattleManager.Instance.battleViewModel.GetRate() <= HeroStatsInfo.BlockPercent;
    }

    /// <summary>
    /// Appends the skill's targets to MaxTargets and makes the skill the pending cast only when at
    /// least one target exists. A true return therefore guarantees that MaxTargets[0] is available
    /// to PerformSkill.
    /// </summary>
    public bool FindTargets(SkillBattle skillBattle)
    {
        var targets = skillBattle.FindTargets();
        if (targets.Count > 0)
        {
            SkillWillCast = skillBattle;
        }
        MaxTargets.AddRange(targets);

        return targets.Count > 0;
    }

    /// <summary>
    /// Same pattern as FindTargets, but it feeds MaxTargetsCanPick from the skill's attackable
    /// targets. It can also replace SkillWillCast.
    /// </summary>
    public bool FindTargetsCanAttack(SkillBattle skillBattle)
    {
        var targets = skillBattle.FindTargetsCanAttack();
        if (targets.Count > 0)
        {
            SkillWillCast = skillBattle;
        }

        MaxTargetsCanPick.AddRange(targets);

        return targets.Count > 0;
    }

    public virtual void PrepareToStartTurn(bool isAutoSetCallback = true)
    {
        if (isAutoSetCallback)
        {
            // On this side's own turn the cast ends through CheckEndTurn. On the other side's turn
            // it is treated as a counter attack and ends through EndTurnWhenAttackCounter.
            if (BattleManager.Instance.battleViewModel.IsTurnTeam1 == IsTeam1)
            {
                BattleManager.Instance.battleViewModel.CallBackNextAction.SetActionCallBack(CheckEndTurn, true);
            }
            else
            {
                BattleManager.Instance.battleViewModel.CallBackNextAction.SetActionCallBack(EndTurnWhenAttackCounter, true);
            }
        }

        // Raises the shared pending-action count even when isAutoSetCallback is false; WillEndTurn
        // lowers it.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();

        WaitingForPerformSkill();
    }

    /// <summary>
    /// Schedules PerformSkill after BattleConfigData.TimeWaitingForPerformSkill. Both branches pass
    /// that same delay.
    /// </summary>
    protected virtual void WaitingForPerformSkill()
    {
        if (BattleManager.Instance.battleViewModel.IsFastBattle)
        {
            BattleManager.Instance.battleViewModel.AddCallBack(
                BattleManager.Instance.battleViewModel.BattleConfigData.TimeWaitingForPerformSkill,
                PerformSkill);
        }
        else
        {
            BattleManager.Instance.battleViewModel.AddCallBack(
                BattleManager.Instance.battleViewModel.BattleConfigData.TimeWaitingForPerformSkill,
                PerformSkill);
        }
    }

    /// <summary>
    /// Needs SkillWillCast and MaxTargets set beforehand, normally by FindTargets.
    /// </summary>
    protected void PerformSkill()
    {
        // Clears the battle-wide HeroIsReflectedDamageAndDeathInTurnHero so that no value from an
        // earlier cast remains during this one.
        BattleManager.Instance.battleViewModel.HeroIsReflectedDamageAndDeathInTurnHero = null;

        if (!BattleManager.Instance.battleViewModel.IsFastBattle)
        {
            BattleManager.Instance.battleViewModel.ResetPositionToShowDamage();
        }

        // With AttackEachTargetOnce only MaxTargets[0] is attacked; otherwise every found target
        // is.
        if (SkillWillCast.AttackEachTargetOnce)
        {
            Targets.Add(MaxTargets[0]);
        }
        else
        {
            Targets.AddRange(MaxTargets);
        }

        // Any non-ultimate skill counts as a normal attack for the rest of the turn.
        IsUsingAttackNormal = !SkillWillCast.IsUltimate;

        BattleManager.Instance.battleViewModel.ResetCamera();

        // The skill type maps to AttackType, AttackType maps to an animation type, and that type
        // selects the animation from _animations. The camera-work lookup and ActionPrepareToAttack
        // reuse AttackType.
        AttackType = BattleViewModel.GetAttackTypeBySkillType(SkillWillCast.MasterSkill.SkillType);
        var animationType = BattleViewModel.GetAnimationTypeByAttackType(AttackType);
        _animationAttackWillUse = BattleViewModel.GetHeroBattleAnimationByAnimationType(_animations, animationType);

        SkillWillCast.PerformSkill();

        // Camera work is requested only outside fast battle, when camera work is enabled and
        // verification has not failed. Old camera callbacks are dropped first.
        if (!BattleManager.Instance.battleViewModel.IsFastBattle && BattleManager.Instance.battleViewModel.CanUseCameraWord && !BattleManager.Instance.battleViewModel.IsVerifyFail)
        {
            BattleManager.Instance.battle.Camera.ResetAllCallBack();

            var cameraWorkId = BattleViewModel.GetCameraWorkClipByAttackType(MasterAnimatorData, AttackType);
            CameraWork camera = BattleManager.Instance.battle.Camera;

            // A camera work id of 0 means no clip is requested, so _animationClip stays null for
            // this cast.
            if (camera != null && cameraWorkId != 0)
            {
                // Runs when the asset loader delivers the clip. A null clip changes nothing. If
                // the clip arrives after ActionPrepareToAttack has already run, the focus there is
                // skipped, but the caster and all MaxTargets are still pushed to the camera.
                Action<AnimationClip> loadCompleteCallBack = clip =>
                {
                    if (clip != null)
                    {
                        _animationClip = clip;

                        ActionPushCasterToCamera();

                        foreach (var target in MaxTargets)
                        {
                            target.Execute(new PushTargetToCameraCommand());
                        }
                    }
                };

                AssetLoaderManager.Instance.LoadAnimationClip(cameraWorkId, loadCompleteCallBack, false);
            }
        }

        // StartSkill runs after the clip request is made. Ultimates are then reported to the
        // battle together with the caster's team.
        SkillWillCast.StartSkill();

        if (SkillWillCast.IsUltimate)
        {
            BattleManager.Instance.battleViewModel.CastUltimateDone(SkillWillCast, IsTeam1);
        }

        // The rolls are made before HandleSkillMoveType leads to ActionAttack, so every target
        // carries its flags before the attack animation starts.
        CheckCritLethalOrBlock();

        HandleSkillMoveType();
    }

    /// <summary>
    /// Crit, lethal and miss are rolled against this caster's percentages, while block is rolled
    /// against each target's own BlockPercent. When the skill is not an attack skill, the target
    /// flags are left unchanged.
    /// </summary>
    protected virtual void CheckCritLethalOrBlock()
    {
        foreach (var target in MaxTargets)
        {
            if (SkillWillCast.IsSkillAttack)
            {
                target.IsCrited = CanUseCrit();
                target.IsLethaled = CanUseLethal();
                target.IsBlocked = target.CanUseBlock();
                target.IsMissed = CanMiss();
            }
        }
    }

    /// <summary>
    /// Routes each animation event to its handler and then plays the event's sound. Unknown types
    /// are ignored.
    /// </summary>
    public void PerformEventFromAnimation(MasterAnimationEvent animationEvent)
    {
        switch (animationEvent.Type)
        {
            case MasterEventType.Appear:
                PerformEventFromAnimationAppear(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.CutIn:
                PerformEventFromAnimationCutIn(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.SpecialImpactEffect:
                PerformEventFromAnimationSpecialImpactEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.Blink:
                PerformEventFromAnimationBlink(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            // CheckMoveBack does nothing here, so PerformEventFromAnimationCheckMoveBack is never
            // reached through this switch. DealDamage plays no sound.
            case MasterEventType.CheckMoveBack:
                break;

            case MasterEventType.DealDamage:
                PerformEventFromAnimationDealDamage(animationEvent);
                break;

            case MasterEventType.CreateProjectile:
                PerformEventFromAnimationCreateProjectile(animationEvent);
                // Projectile events play SoundCreateProjectileId instead of SoundId.
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundCreateProjectileId, false);
                break;

            case MasterEventType.CasterEffect:
                PerformEventFromAnimationCasterEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.MainEffect:
                PerformEventFromAnimationMainEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.BackgroundEffect:
                PerformEventFromAnimationBackgroundEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.AimTargetEffect:
                PerformEventFromAnimationAimTargetEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.MainSound:
                PerformEventFromAnimationMainSound(animationEvent);
                // MainSound is the only case that passes true as the second argument to
                // PlaySoundEffectWithSoundId.
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, true);
                break;

            case MasterEventType.SoundEffect:
                PerformEventFromAnimationSoundEffect(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.PathTarget:
                PerformEventFromAnimationPathTarget(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.SeparateSpace:
                PerformEventFromAnimationSeparateSpace(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.Summon:
                PerformEventFromAnimationSummon(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.AlliesAttack:
                PerformEventFromAnimationAlliesAttack(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.AlliesCoop:
                PerformEventFromAnimationAlliesCOOP(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            case MasterEventType.BlinkToOwner:
                PerformEventFromAnimationBlinkToOwner(animationEvent);
                BattleManager.Instance.battleViewModel.PlaySoundEffectWithSoundId(animationEvent.SoundId, false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Gives the IsUseEffectTimeFinish value for effect commands. It is true when no skill is
    /// pending, when the skill is not AttackEachTargetOnce, or when this combatant is a support
    /// unit.
    /// </summary>
    bool CanUseTimeEffectFinishWhenUseAnim()
    {
        bool canUse = true;

        if (SkillWillCast != null)
        {
            canUse = !SkillWillCast.AttackEachTargetOnce || IsHeroSupport();
        }

        return canUse;
    }

    #endregion Public methods

    #region Event from animation

    public virtual void PerformEventFromAnimationAppear(MasterAnimationEvent animationEvent) { }

    /// <summary>
    /// Each effect handler below does nothing when EffectId is 0 or negative.
    /// </summary>
    public virtual void PerformEventFromAnimationCutIn(MasterAnimationEvent animationEvent)
    {
        if (animationEvent.EffectId > 0)
        {
            var cmd = new CreateCutInEffectBattleCommand();
            cmd.EffectId = animationEvent.EffectId;
            cmd.Caster = this;
            cmd.AnimationEvent = animationEvent;
            cmd.IsUseEffectTimeFinish = CanUseTimeEffectFinishWhenUseAnim();
            BattleManager.Instance.battleViewModel.Execute(cmd);
        }
    }

    public virtual void PerformEventFromAnimationSpecialImpactEffect(MasterAnimationEvent animationEvent)
    {
        if (animationEvent.EffectId > 0)
        {
            var cmd = new CreateSpecialImpactEffectBattleCommand()
            {
                Caster = this,
                EffectId = animationEvent.EffectId
            };
            // Copies Targets into a new list, so later changes to Targets, such as ClearTarget,
            // leave this command's list intact.
            cmd.Targets = new List<HeroBattleViewModel>();
            cmd.Targets.AddRange(Targets);
            cmd.AnimationEvent = animationEvent;

            cmd.IsUseEffectTimeFinish = CanUseTimeEffectFinishWhenUseAnim();
            BattleManager.Instance.battleViewModel.Execute(cmd);
        }
    }

    public virtual void PerformEventFromAnimationBlink(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationCheckMoveBack(MasterAnimationEvent animationEvent) { }

    /// <summary>
    /// DealDamage, CreateProjectile and Summon events all hand the event to
    /// SkillWillCast.OnAttackFrame. SkillWillCast must still be set, as it is between PerformSkill
    /// and Reset.
    /// </summary>
    public virtual void PerformEventFromAnimationDealDamage(MasterAnimationEvent animationEvent)
    {
        SkillWillCast.OnAttackFrame(animationEvent);
    }

    public virtual void PerformEventFromAnimationCreateProjectile(MasterAnimationEvent animationEvent)
    {
        SkillWillCast.OnAttackFrame(animationEvent);
    }

    public virtual void PerformEventFromAnimationCasterEffect(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationMainEffect(MasterAnimationEvent animationEvent)
    {
        if (animationEvent.EffectId > 0)
        {
            var cmd = new CreateMainEffectBattleCommand();
            cmd.Caster = this;
            // Passes the Targets list itself rather than a copy, so ClearTarget emptying Targets
            // also empties cmd.Targets. The background effect below does the same.
            cmd.Targets = Targets;
            cmd.SkillBattle = SkillWillCast;
            cmd.AnimationEvent = animationEvent;
            cmd.EffectId = animationEvent.EffectId;
            cmd.IsUseEffectTimeFinish = CanUseTimeEffectFinishWhenUseAnim();
            BattleManager.Instance.battleViewModel.Execute(cmd);
        }
    }

    public virtual void PerformEventFromAnimationBackgroundEffect(MasterAnimationEvent animationEvent)
    {
        if (animationEvent.EffectId > 0)
        {
            var cmd = new CreateBackgroundEffectBattleCommand();
            cmd.Caster = this;
            cmd.Targets = Targets;
            cmd.EffectId = animationEvent.EffectId;
            cmd.AnimationEvent = animationEvent;
            cmd.IsUseEffectTimeFinish = CanUseTimeEffectFinishWhenUseAnim();
            BattleManager.Instance.battleViewModel.Execute(cmd);
        }
    }

    public virtual void PerformEventFromAnimationAimTargetEffect(MasterAnimationEvent animationEvent)
    {
        if (animationEvent.EffectId > 0)
        {
            // One aim effect per target, each executed on that target instead of through the
            // battle view model.
            foreach (var target in Targets)
            {
                var cmd = new CreateEffectBattleCommand();
                cmd.Caster = this;
                cmd.Target = target;
                cmd.EffectId = animationEvent.EffectId;
                cmd.EffectType = EffectBattleEnum.AimTargetEffectBattleEnum;
                cmd.PivotType = animationEvent.EffectPivot;
                cmd.AnimationEvent = animationEvent;
                target.Execute(cmd);
            }
        }
    }

    public virtual void PerformEventFromAnimationMainSound(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationSoundEffect(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationPathTarget(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationSeparateSpace(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationSummon(MasterAnimationEvent animationEvent)
    {
        SkillWillCast.OnAttackFrame(animationEvent);
    }

    /// <summary>
    /// Allies-attack and blink-to-owner events delegate entirely to the pending skill.
    /// </summary>
    public virtual void PerformEventFromAnimationAlliesAttack(MasterAnimationEvent animationEvent)
    {
        SkillWillCast.AlliesAttack();
    }

    public virtual void PerformEventFromAnimationAlliesCOOP(MasterAnimationEvent animationEvent) { }

    public virtual void PerformEventFromAnimationBlinkToOwner(MasterAnimationEvent animationEvent)
    {
        SkillWillCast.BlinkToOwner();
    }

    #endregion

    #region Action

    public virtual void ActionPushCasterToCamera()
    {

    }

    /// <summary>
    /// Virtual; the base version goes straight to ActionPrepareToAttack.
    /// </summary>
    protected virtual void HandleSkillMoveType()
    {
        ActionPrepareToAttack();
    }

    public virtual void EndTurnWhenAttackCounter()
    {

    }

    public virtual void CheckEndTurn()
    {
        // After a delay of 1 in AddCallBack's units, this clears the caster's own roll flags, runs
        // the battle-wide ResetEffects delegate when one is set, and then calls ResetWhenEndTurn.
        BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
        {
            ResetAfterEachTimeAttackDone();

            if (BattleManager.Instance.battleViewModel.ResetEffects != null) BattleManager.Instance.battleViewModel.ResetEffects();

            ResetWhenEndTurn();
        });
    }

    public virtual bool CanUseSkill()
    {
        return true;
    }

    /// <summary>
    /// Raises the pending-action count, then gives each passive its own action created from a
    /// ZipCallBack whose completion runs onComplete and lowers the count.
    /// </summary>
    public void CheckStartSkillPassiveOther(Action onComplete)
    {
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        ZipCallBack zipCallBack = new ZipCallBack(new Action(() =>
        {
            if (onComplete != null) onComplete();

            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();

        }));

        foreach (var passive in SkillsPassvie)
        {
            passive.CheckAndExcutePassiveWhenOther(zipCallBack.CreateAction());
        }

        zipCallBack.Subscribe();
    }

    public void CheckStartSkillPassiveWhenStartBattle(Action onComplete)
    {
        // Trigger-specific passives come first, and their completion starts the Other stage.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();

        ZipCallBack zipCallBack = new ZipCallBack(new Action(() =>
        {
            // CheckStartSkillPassiveOther raises the count before this Decrease, so the
            // pending-action count never drops back between the two stages. onComplete is run by
            // the Other stage, not here.
            CheckStartSkillPassiveOther(onComplete);

            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        }));

        foreach (var passive in SkillsPassvie)
        {
            passive.CheckAndExcutePassiveWhenStartBattle(zipCallBack.CreateAction());
        }

        zipCallBack.Subscribe();
    }

    public void CheckStartSkillPassiveWhenCasterAttackDone(Action onComplete, bool isAttackNormal = true)
    {
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();

        ZipCallBack zipCallBack = new ZipCallBack(new Action(() =>
        {
            CheckStartSkillPassiveOther(onComplete);

            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        }));

        foreach (var passive in SkillsPassvie)
        {
            // isAttackNormal is forwarded to each passive so it can tell normal attacks from other
            // casts.
            passive.CheckAndExcutePassiveWhenCasterAttackDone(zipCallBack.CreateAction(), isAttackNormal);
        }

        zipCallBack.Subscribe();
    }

    public virtual void CheckStartSkillPassiveWhenDeathForSummonIllusion(Action onComplete, DeadSide deadSide) { }

    public virtual void CheckStartSkillPassiveWhenDeath(Action onComplete, DeadSide deadSide) { }

    public void CheckStartSkillPassiveWhenDamaged(Action onComplete)
    {
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();

        ZipCallBack zipCallBack = new ZipCallBack(new Action(() =>
        {
            CheckStartSkillPassiveOther(onComplete);

            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        }));

        foreach (var passive in SkillsPassvie)
        {
            passive.CheckAndExcutePassiveWhenDamaged(zipCallBack.CreateAction());
        }

        zipCallBack.Subscribe();
    }

    /// <summary>
    /// The Start methods are synchronous counterparts of the Check chain. The second-start,
    /// caster-done and damaged triggers each follow with StartSkillPassiveOther, while
    /// StartSkillPassiveWhenStartBattleForFirst does not.
    /// </summary>
    public void StartSkillPassiveOther()
    {
        foreach (var passive in SkillsPassvie)
        {
            passive.StartPassiveOther();
        }
    }

    public void StartSkillPassiveWhenStartBattleForFirst()
    {
        foreach (var passive in SkillsPassvie)
        {
            passive.StartPassiveStartFirst();
        }
    }

    public void StartSkillPassiveWhenStartBattleForSecond()
    {
        foreach (var passive in SkillsPassvie)
        {
            passive.StartPassiveStartSecond();
        }
        StartSkillPassiveOther();
    }

    public void StartSkillPassiveWhenCasterAttackDone(bool isAttackNormal = true)
    {
        foreach (var passive in SkillsPassvie)
        {
            passive.StartPassiveCasterDone(isAttackNormal);
        }
        StartSkillPassiveOther();
    }

    public virtual void StartSkillPassiveWhenDeath(DeadSide deadSide) { }

    public virtual void StartSkillPassiveWhenDeathForSummonIllusion(DeadSide deadSide) { }

    public void StartSkillPassiveWhenDamaged(HeroBattleViewModel target)
    {
        foreach (var passive in SkillsPassvie)
        {
            passive.StartPasisveDamaged(target);
        }
        StartSkillPassiveOther();
    }

    public virtual void ActionIdle()
    {
    }

    public virtual void ActionWatingForAttack()
    {

    }

    public virtual void ActionPrepareForAppear()
    {

    }

    public virtual void ActionAppear()
    {

    }

    public virtual void ActionMove(float speed, Vector3 targetPoint, HeroBattleViewModel.MoveType moveType, bool isChangeAnim = true)
    {

    }

    /// <summary>
    /// Turns the caster toward its targets, optionally focuses the camera, and schedules the
    /// attack.
    /// </summary>
    public virtual void ActionPrepareToAttack()
    {
        var point = BattleManager.Instance.battleViewModel.GetPointOfTargets(Targets);

        // Faces left when the caster is to the right of the targets' point. Example: caster x 3
        // and point x 1 gives -1; equal x gives 1.
        Direction = PositionModel.x > point.x ? -1 : 1;

        var cameraworkId = BattleViewModel.GetCameraWorkClipByAttackType(MasterAnimatorData, AttackType);

        // Unlike PerformSkill, this branch does not check IsFastBattle. It needs only a non-zero
        // camera work id and no verification failure, and it requires _animationAttackWillUse to
        // be set.
        if (cameraworkId != 0 && !BattleManager.Instance.battleViewModel.IsVerifyFail)
        {
            if (_animationClip != null)
            {
                var camera = BattleManager.Instance.battle.Camera;

                camera.SetTimeScale(BattleManager.Instance.TimeScale);

                camera.OnFocusSkill(_animationClip, Direction, _animationAttackWillUse.MasterAnimation.IsRootAnimation);
            }

            // Non-root animations first show a waiting pose and attack after 0.3; root animations
            // attack after 0.1.
            if (!_animationAttackWillUse.MasterAnimation.IsRootAnimation)
            {
                ActionWatingForAttack();

                BattleManager.Instance.battleViewModel.AddCallBack(0.3f, ActionAttack);
            }
            else
            {
                BattleManager.Instance.battleViewModel.AddCallBack(0.1f, ActionAttack);
            }

            // Holds the pending-action count raised for the animation's CameraDuration so the next
            // action waits for the camera shot.
            BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();

            BattleManager.Instance.battleViewModel.AddCallBack(_animationAttackWillUse.MasterAnimation.CameraDuration, () =>
            {
                BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
            });
        }
        else
        {
            ActionAttack();
        }
    }

    public virtual void ActionAttack()
    {
        // Resets and drops the previous animation before starting the chosen attack animation.
        // _animationAttackWillUse must not be null here.
        ResetCurrentAnimation();

        _currentAnimation = _animationAttackWillUse;
        _currentAnimation.Start();
    }

    public virtual void ActionTakeDamage(LeaderBattleViewModel caster, int value, bool isMainActionCast, bool isLastHit = false, bool canShowDamage = true, bool canIgnoreDef = false)
    {

    }

    public virtual void ActionHeal(long value, bool isLastHit = false, LeaderBattleViewModel caster = null)
    {
    }

    public virtual void ActionDeath()
    {

    }

    public virtual void ActionReborn(long hp, bool isAutoReborn = false)
    {

    }

    public virtual void ActionBuyBack()
    {

    }

    #endregion

    #region Hero Action From Animation

    public virtual void ActionDamaged()
    {

    }

    public virtual void ActionStuned()
    {

    }

    public virtual void ActionSleep()
    {

    }

    public virtual void ActionTiedUp()
    {

    }

    #endregion

    #region Hero Action

    public virtual void ActionCheer(bool playSound)
    {
    }

    #endregion

    public virtual bool CanRebornSelf()
    {
        return false;
    }

    public virtual bool CanCastSkill(SkillBattle skillBattle)
    {
        return true;
    }

    #region Private methods

    /// <summary>
    /// Resets the running animation and clears the field, so a later ActionAttack starts from a
    /// clean state.
    /// </summary>
    public void ResetCurrentAnimation()
    {
        if (_currentAnimation != null)
        {
            _currentAnimation.Reset();
            _currentAnimation = null;
        }
    }

    public void BreakSkill()
    {
        // Sounds are stopped only in normal, non-reconnecting battles. AttackDone runs in every
        // case.
        if (!BattleManager.Instance.battleViewModel.IsFastBattle && !BattleManager.Instance.battleViewModel.IsReconnecting)
        {
            if (_currentAnimation != null)
            {
                var list = _currentAnimation.GetAllEvents();

                foreach (var eventSkill in list)
                {
                    // Projectile-creation events keep their sounds. For every other event, both
                    // its SoundId and its SoundCreateProjectileId are stopped when positive.
                    if (eventSkill.Type != MasterEventType.CreateProjectile)
                    {
                        if (eventSkill.SoundId > 0)
                        {
                            AudioManager.Instance.StopSound(eventSkill.SoundId);
                        }

                        if (eventSkill.SoundCreateProjectileId > 0)
                        {
                            AudioManager.Instance.StopSound(eventSkill.SoundCreateProjectileId);
                        }
                    }
                }
            }
        }

        AttackDone();
    }

    protected virtual void AttackDone()
    {

    }

    public void CheckRemoveHeroesSummonAttack1Time()
    {
        // Iterating from the end keeps the remaining indices valid if Remove takes the summon out
        // of HeroesSummon.
        for (int i = HeroesSummon.Count - 1; i >= 0; --i)
        {
            var summonHero = HeroesSummon[i];
            if (summonHero.SummonType == HeroBattleSummonViewModel.EnumSummonType.Attack1Time)
            {
                summonHero.Remove(false);
            }
        }
    }

    /// <summary>
    /// Faces _targetPoint, returns to idle, and lowers the pending-action count raised in
    /// PrepareToStartTurn.
    /// </summary>
    protected virtual void WillEndTurn()
    {
        Direction = GetDirection(PositionModel, _targetPoint);

        ActionIdle();

        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Clears all per-turn state: attack flags, camera clip, pending animation and skill, pick
    /// lists, targets and own roll flags.
    /// </summary>
    public virtual void Reset()
    {
        IsUsingAttackNormal = false;

        CanDoubleAttackNormal = false;
        IsDoubleAttackNormal = false;
        DoubleAttackDamagePercentBonus = 0;

        IsAttackCounter = false;
        CanAttackCounter = false;

        // Returns the camera to all characters only when a camera clip was actually loaded in a
        // normal battle with camera work enabled.
        if (_animationClip != null && !BattleManager.Instance.battleViewModel.IsFastBattle && BattleManager.Instance.battleViewModel.CanUseCameraWord)
        {
            BattleManager.Instance.battle.Camera.OnFocusAllCharacter();
        }

        _animationClip = null;

        _animationAttackWillUse = null;

        if (SkillWillCast != null)
        {
            // The pending skill is reset before the reference is dropped, so the skill object does
            // not keep its cast state.
            SkillWillCast.ResetSkill();
            SkillWillCast = null;
        }

        TeamsCanPick.Clear();
        TeamsArePicking.Clear();

        MaxTargetsCanPick.Clear();

        ClearTarget();

        ResetAfterEachTimeAttackDone();
    }

    public void ResetAfterEachTimeAttackDone()
    {
        IsCrited = false;
        IsLethaled = false;
        IsBlocked = false;
        IsMissed = false;
    }

    /// <summary>
    /// Target flags are cleared through MaxTargets before the lists are emptied. Targets is always
    /// filled from MaxTargets, so this covers every attacked unit. Support units are reset here as
    /// well.
    /// </summary>
    public void ClearTarget()
    {
        foreach (var target in MaxTargets)
        {
            target.IsCrited = false;
            target.IsBlocked = false;
            target.IsLethaled = false;
            target.IsMissed = false;
        }
        Targets.Clear();
        MaxTargets.Clear();
        MaxTargetsCanPick.Clear();

        foreach (var support in Supports)
        {
            support.Reset();
        }
    }

    protected virtual void ResetWhenEndTurn()
    {
    }

    /// <summary>
    /// Identical points fall back to the team's default facing. Otherwise the combatant faces right
    /// when the start lies left of the target. Example: start x 2 and target x 5 gives 1.
    /// </summary>
    public int GetDirection(Vector3 startPoint, Vector3 targetPoint)
    {
        var direction = 1;

        if (startPoint == targetPoint)
        {
            direction = IsTeam1 ? 1 : -1;
        }
        else
        {
            direction = startPoint.x < targetPoint.x ? 1 : -1;
        }

        return direction;
    }

    /// <summary>
    /// Compares only x and y, each within 0.01. Example: (1.000, 2.005) and (1.008, 2.000) count as
    /// equal. Vector3 is a struct, so zeroing z does not touch the caller's values.
    /// </summary>
    protected bool IsEqualPoint(Vector3 point1, Vector3 point2)
    {
        point1.z = 0;
        point2.z = 0;

        if (System.Math.Abs(point1.x - point2.x) <= 0.01f
            && System.Math.Abs(point1.y - point2.y) <= 0.01f)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Matches the enum names case-insensitively and returns the first match in MaxSkillsActive
    /// order, or null when no skill matches.
    /// </summary>
    protected SkillBattle GetSkillBattleByAnimationType(AnimationType animationType)
    {
        foreach (var skill in MaxSkillsActive)
        {
            if (skill.SkillType.ToString().ToLower() == animationType.ToString().ToLower())
            {
                return skill;
            }
        }

        return null;
    }

    public virtual List<HeroBattleViewModel> GetAllHeroes()
    {
        return new List<HeroBattleViewModel>();
    }

    #endregion

    public virtual Vector3 GetPosition()
    {
        return Vector3.zero;
    }

    public void CreateBuffBattleOnTarget(LeaderBattleViewModel caster, HeroBattleViewModel target, SkillBattleBase skill, MasterSkillStateEffect masterSkillStateEffect, bool isNeverRemove = false)
    {
        // Buffs aimed at a support unit whose owner is a hero go to that owner instead. The
        // command then executes on whichever target remains.
        if (target.IsHeroSupport() && target.Owner.IsHero())
        {
            target = (HeroBattleViewModel)target.Owner;
        }

        var cmd = new CreateBuffBattleCommand();
        cmd.Caster = caster;
        cmd.Target = target;
        cmd.MasterSkillAction = masterSkillStateEffect;
        cmd.Skill = skill;
        cmd.IsNeverRemove = isNeverRemove;
        cmd.Target.Execute(cmd);
    }

    public virtual SkillBattle GetSkillNormal()
    {
        return null;
    }

    public virtual bool CanDoubleAttack()
    {
        return false;
    }

    public virtual void CheckDoubleAttack()
    {

    }

    public virtual bool CanBeAttackCounter()
    {
        return false;
    }

    public virtual void CheckAttackCounter(HeroBattleViewModel caster)
    {

    }

    public virtual bool IsHero()
    {
        return true;
    }

    public virtual bool IsHeroSupport()
    {
        return false;
    }

    public virtual bool IsHeroSummonAttack1Time()
    {
        return false;
    }

    /// <summary>
    /// Looks up the first skill of the given type in MaxSkillsActive. When none exists, skill2 is
    /// null and nothing changes. Otherwise the new skill takes the old one's Index and its place in
    /// SkillsActive.
    /// </summary>
    public void ChangeFromSkillToSkill(SkillBattle skill, SkillType skillType, out SkillBattle skill2)
    {
        skill2 = MaxSkillsActive.FirstOrDefault(x => x.SkillType == skillType);
        if (skill2 != null)
        {
            SkillsActive.Remove(skill);
            skill2.Index = skill.Index;
            SkillsActive.Add(skill2);

            if (!BattleManager.Instance.battleViewModel.IsFastBattle
                && IsTeam1)
            {
                // Only team 1 in a normal battle shows skill icons, so only then is the old icon
                // removed and a new one created for the replacement.
                var skillManager = BattleManager.Instance.battleViewModel.GetSkillManagerByLeader(this);
                var skillIcon = skillManager.SkillBattleIcons.FirstOrDefault(x => x.SkillBattleData == skill);
                skillManager.SkillBattleIcons.Remove(skillIcon);
                var cmd = new CreateSkillBattleIconCommand();
                cmd.Skill = skill2;
                cmd.IsUse = BattleManager.Instance.battleViewModel.CanClickSkill;
                skillManager.Execute(cmd);
            }
        }
    }

    /// <summary>
    /// Unlike the SkillType overload, this one does not copy Index, and it also removes skill1 from
    /// the team's skill stack.
    /// </summary>
    public void ChangeFromSkillToSkill(SkillBattle skill1, SkillBattle skill2)
    {
        SkillsActive.Remove(skill1);
        SkillsActive.Add(skill2);

        var skillStacks = BattleManager.Instance.battleViewModel.GetStackSkillByTeam(IsTeam1);
        if (skillStacks.Contains(skill1))
        {
            skillStacks.Remove(skill1);
        }

        if (!BattleManager.Instance.battleViewModel.IsFastBattle
            && IsTeam1)
        {
            var skillManager = BattleManager.Instance.battleViewModel.GetSkillManagerByLeader(this);
            var skillIcon = skillManager.SkillBattleIcons.FirstOrDefault(x => x.SkillBattleData == skill1);
            skillManager.SkillBattleIcons.Remove(skillIcon);
            var cmd = new CreateSkillBattleIconCommand();
            cmd.Skill = skill2;
            cmd.IsUse = BattleManager.Instance.battleViewModel.CanClickSkill;
            skillManager.Execute(cmd);
        }
    }

    /// <summary>
    /// Creates and initialises a summoned hero after the base handling, and stores it on the
    /// command as arg.HeroBattleSummon.
    /// </summary>
    public override void SummonHero(SummonHeroCommand arg)
    {
        base.SummonHero(arg);

        var heroSummon = MVVM.CreateViewModel<HeroBattleSummonViewModel>();
        arg.HeroBattleSummon = heroSummon;
        heroSummon.Scale = 1;

        // Without CanContinue only the basic initialisation runs. With it, the summon gets its
        // slot, anchor and passive options, may show a health bar, and is added to the heroes that
        // can attack.
        if (!arg.CanContinue)
        {
            heroSummon.InitHeroSummon(arg.MasterHeroSummon, arg.Owner, arg.PercentPower);
        }
        else
        {
            heroSummon.InitHeroSummon(arg.MasterHeroSummon, arg.Owner, arg.PercentPower, arg.HeroIsReplaced, arg.SlotIndex, arg.AnchorPoint, arg.CanUsePassiveWhenDeath, arg.IsSummonIllusion);

            var showHeroStatbar = heroSummon.IsTeam1 ? BattleManager.Instance.battleViewModel.IsShowHPOfAlly() : BattleManager.Instance.battleViewModel.IsShowHPOfEnemy();
            if (showHeroStatbar)
            {
                heroSummon.Execute(new LoadHealthBarCommand());
                heroSummon.Execute(new EnableHealthBarCommand());
            }

            BattleManager.Instance.battleViewModel.AddHeroCanAttack(heroSummon);
        }

        // Post-increment hands out unique indices. For example, with a counter at 7 the summon
        // gets 7 and any support created below gets 8, leaving the counter at 9.
        heroSummon.Index = BattleManager.Instance.battleViewModel.IndexAutoIncrease++;
        heroSummon.CreateEffectSummon();
        // Each support created through this factory joins AllHeroes, takes the team flag passed in
        // and gets the next index.
        heroSummon.CheckCreateHeroSupport((heroBase, team) =>
        {
            var support = MVVM.CreateViewModel<HeroBattleSupportViewModel>();
            support.Scale = 1;

            BattleManager.Instance.battleViewModel.AllHeroes.Add(support);
            support.IsTeam1 = team;
            support.Hero = heroBase;
            support.Index = BattleManager.Instance.battleViewModel.IndexAutoIncrease++;

            return support;
        });
    }
}
