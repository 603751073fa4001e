using System.Collections.Generic;

/// <summary>
/// An active skill in battle, made from its master data for the hero that casts it: its cooldown,
/// its targets found through the skill engine, and the hits it deals on the attack frames of its
/// animation. Skills that move their caster on a blink event override Blink.
/// </summary>
public class SkillBattle : SkillBattleBase
{
    protected int _blinkCount;

    protected int _numberHitDone;

    public SkillBattle()
    {
    }

    public SkillBattle(MasterSkillActive masterSkill, LeaderBattleViewModel caster)
    {
        InitSkillBattle(masterSkill, caster);
    }

    public MasterSkillActive MasterSkill { get; private set; }

    public SkillType SkillType
    {
        get { return MasterSkill.SkillType; }
    }

    /// <summary>
    /// Atk1 and Atk2 are the normal attacks; every other active skill is an ultimate with a
    /// cooldown.
    /// </summary>
    public bool IsNormal
    {
        get { return SkillType == SkillType.Atk1 || SkillType == SkillType.Atk2; }
    }

    public bool IsUltimate
    {
        get { return !IsNormal; }
    }

    public float MaxCD { get; set; }

    public float CurrentCD { get; set; }

    public float InitCD { get; set; }

    /// <summary>
    /// Set from the animation: the skill strikes its targets one after another, one hit each.
    /// </summary>
    public bool AttackEachTargetOnce { get; set; }

    /// <summary>
    /// How many hits the skill deals to each target (attack and projectile events of its
    /// animation); the damage is split evenly among them.
    /// </summary>
    public int NumberDealDamageOfHero { get; set; }

    public int MaxPercentDealDamageOfHero { get; private set; }

    /// <summary>
    /// For a summoning animation: the skill whose summon deals the damage, and its count of hits.
    /// </summary>
    public MasterSkillActive SkillDealDamageActual { get; private set; }

    public int NumberDealDamageActual { get; private set; }

    public int AllBlinkCount { get; set; }

    /// <summary>
    /// The damage this cast has dealt so far, over all targets.
    /// </summary>
    public int TotalRealDamage { get; private set; }

    public void InitSkillBattle(MasterSkillActive masterSkill, LeaderBattleViewModel caster)
    {
        MasterSkill = masterSkill;
        Caster = caster;
        SkillDataDetail = SkillEngine.Instance.GetSkillDataDetail(masterSkill);
        NumberDealDamageOfHero = 1;
        CheckSetMaxPercentDealDamgeOfHero();
        MaxCD = IsUltimate ? masterSkill.Cooldown : 0;
        InitCD = MaxCD;
        CurrentCD = InitCD;
    }

    /// <summary>
    /// Each hit takes an even share of the skill's damage.
    /// </summary>
    public void CheckSetMaxPercentDealDamgeOfHero()
    {
        if (NumberDealDamageOfHero <= 0)
        {
            NumberDealDamageOfHero = 1;
        }
        MaxPercentDealDamageOfHero = 100 / NumberDealDamageOfHero;
    }

    public void SetNumberDealDamageActual(MasterSkillActive masterSkill, RarityType rarity, AnimationType animationType)
    {
        SkillDealDamageActual = masterSkill;
        NumberDealDamageActual = NumberDealDamageOfHero;
    }

    public List<HeroBattleViewModel> FindTargets()
    {
        return SkillEngine.Instance.GetTargetSkillActive(Caster, this);
    }

    /// <summary>
    /// The targets the player may pick from the panel.
    /// </summary>
    public List<HeroBattleViewModel> FindTargetsCanAttack()
    {
        return SkillEngine.Instance.GetTargetSkillActive(Caster, this, true);
    }

    /// <summary>
    /// Called before the attack animation is chosen: a new cast starts with no hits and no blink.
    /// </summary>
    public virtual void PerformSkill()
    {
        _blinkCount = 0;
        _numberHitDone = 0;
        TotalRealDamage = 0;
    }

    /// <summary>
    /// The cast has started: an ultimate goes on cooldown.
    /// </summary>
    public virtual void StartSkill()
    {
        CurrentCD = MaxCD;
    }

    /// <summary>
    /// Counts the cooldown down with the battle's ticks.
    /// </summary>
    public virtual void Update(float tickInterval)
    {
        if (CurrentCD > 0)
        {
            CurrentCD -= tickInterval;
            if (CurrentCD < 0)
            {
                CurrentCD = 0;
            }
        }
    }

    public bool IsLastHitOfSkill()
    {
        return _numberHitDone >= NumberDealDamageOfHero;
    }

    /// <summary>
    /// An attack frame of the animation: every current target takes one hit of the skill.
    /// </summary>
    public virtual void OnAttackFrame(MasterAnimationEvent animationEvent)
    {
        _numberHitDone++;
        foreach (var target in new List<HeroBattleViewModel>(Caster.Targets))
        {
            TakeEffectOn(target, animationEvent);
        }
    }

    /// <summary>
    /// One hit of the skill on one target (a projectile's or an attack frame's), through the skill
    /// engine; the results are applied to the heroes they name.
    /// </summary>
    public virtual void TakeEffectOn(HeroBattleViewModel target, MasterAnimationEvent animationEvent)
    {
        var isLastHit = IsLastHitOfSkill();
        var conditions = SkillEngine.Instance.CheckSkillComponentCondition(Caster, MasterSkill.SkillComponent);
        SkillEngine.Instance.HandleSkill(Caster, target, MasterSkill, conditions, HandleSkillType.Normal, output =>
        {
            if (output.SkillAction != null && output.SkillAction.SkillActionType == SkillActionDefine.Attack)
            {
                TotalRealDamage += output.Value * MaxPercentDealDamageOfHero / 100;
                output.Value = output.Value * MaxPercentDealDamageOfHero / 100;
            }
            ApplyOutput(target, output, true, isLastHit);
        });
    }

    /// <summary>
    /// The caster's allies (its summons) join the attack on the same targets.
    /// </summary>
    public virtual void AlliesAttack()
    {
        foreach (var summon in Caster.HeroesSummon)
        {
            if (summon.IsHeroSummonAttack1Time() && !summon.IsDead)
            {
                summon.Targets.Clear();
                summon.Targets.AddRange(Caster.Targets);
            }
        }
    }

    /// <summary>
    /// A summoned caster jumps back beside its owner.
    /// </summary>
    public virtual void BlinkToOwner()
    {
        if (Caster.Owner == null)
        {
            return;
        }
        Caster.TargetPoint = Caster.Owner.GetPosition();
        Caster.PositionModel = Caster.TargetPoint;
        Caster.NextPositionModel = Caster.TargetPoint;
    }

    /// <summary>
    /// A blink event of the animation: the first moves the caster onto its target point, the second
    /// back to its anchor.
    /// </summary>
    public virtual void Blink()
    {
        _blinkCount++;
        if (_blinkCount == 1)
        {
            Caster.PositionModel = Caster.TargetPoint;
            Caster.NextPositionModel = Caster.TargetPoint;
        }
        else if (_blinkCount == 2)
        {
            Caster.TargetPoint = Caster.AnchorPosition;
            Caster.PositionModel = Caster.TargetPoint;
            Caster.NextPositionModel = Caster.TargetPoint;
        }
    }

    /// <summary>
    /// The cast was broken or its caster died: its hit and blink counts start over.
    /// </summary>
    public virtual void ResetSkill()
    {
        _blinkCount = 0;
        _numberHitDone = 0;
    }

    /// <summary>
    /// The skill is ready again at once (buy back).
    /// </summary>
    public void ResetFullSkill()
    {
        ResetSkill();
        CurrentCD = 0;
    }
}
