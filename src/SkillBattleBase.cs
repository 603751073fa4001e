/// <summary>
/// A skill as a hero holds it in battle: the hero that casts it, its slot and what its actions do
/// (the SkillDataDetail that drives target selection).
/// </summary>
public class SkillBattleBase
{
    public SkillBattleBase()
    {
    }

    public SkillBattleBase(LeaderBattleViewModel caster)
    {
        Caster = caster;
    }

    public LeaderBattleViewModel Caster { get; protected set; }

    /// <summary>
    /// The slot of the skill among the caster's active skills; swapped skills inherit it.
    /// </summary>
    public int Index { get; set; }

    public SkillDataDetail SkillDataDetail { get; protected set; }

    public bool IsSkillAttack
    {
        get { return SkillDataDetail != null && SkillDataDetail.IsSkillAttack; }
    }

    /// <summary>
    /// Applies one result of the skill engine to its target: damage, heal, or a state effect that
    /// becomes a buff on the target.
    /// </summary>
    protected void ApplyOutput(HeroBattleViewModel target, SkillOutputData output, bool isMainActionCast, bool isLastHit)
    {
        var sink = output.Sink ?? target;
        if (sink == null)
        {
            return;
        }
        if (output.SkillAction != null && output.SkillAction.SkillActionType == SkillActionDefine.Attack)
        {
            sink.ActionTakeDamage(Caster, output.Value, isMainActionCast, isLastHit, true, output.IgnoreDef);
        }
        else if (output.SkillAction != null && output.SkillAction.SkillActionType == SkillActionDefine.Heal)
        {
            sink.ActionHeal(output.Value, isLastHit, Caster);
        }
        else if (output.SkillStateEffectID != 0)
        {
            var stateEffect = DataService<long, MasterData>.Instance.Get<MasterSkillStateEffect>(output.SkillStateEffectID);
            if (stateEffect != null)
            {
                Caster.CreateBuffBattleOnTarget(Caster, sink, this, stateEffect);
            }
        }
    }
}
