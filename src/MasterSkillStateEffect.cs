/// <summary>
/// Data for one state effect that a skill applies: its type, buff or bad status, probability,
/// value, duration and visual effect ids. It is filled either through the empty constructor or
/// through the seven-argument one. BadStatusType and BuffStatusType are the only properties with
/// public setters, so they alone can be changed from outside after construction.
/// </summary>
public class MasterSkillStateEffect : MasterModel
{
    public MasterSkillStateEffect()
    {
    }

    /// <summary>
    /// Sets only these seven properties; Name, Description, StatValue, SubEffectId and the rest
    /// keep their default values.
    /// </summary>
    public MasterSkillStateEffect(BuffType stateEffectType, SkillStateType stateType, BuffStatusType buffStatusType, float probability,
        int duration, DurationType durationType, long effectId)
    {
        StateEffectType = stateEffectType;
        StateType = stateType;
        BuffStatusType = buffStatusType;
        Probability = probability;
        Duration = duration;
        DurationType = durationType;
        EffectId = effectId;
    }

    public string Name { get; private set; }

    public string Description { get; private set; }

    public BuffType StateEffectType { get; private set; }

    public SkillStateType StateType { get; private set; }

    public BadStatusType BadStatusType { get; set; }
    public BuffStatusType BuffStatusType { get; set; }

    public ReduceDamageIncomingType ReduceDamageIncomingType { get; private set; }

    public ImmuneDamage ImmuneDamage { get; private set; }

    public ImmuneBadStatus ImmuneBadStatus { get; private set; }

    public float Probability { get; private set; }

    public StateEffectParameterType ParameterType { get; private set; }

    public int StatValue { get; private set; }

    public bool IgnoreDef { get; private set; }

    public StatValueType StatValueType { get; private set; }

    public int Duration { get; private set; }

    public DurationType DurationType { get; private set; }

    public long EffectId { get; private set; }

    public long SubEffectId { get; private set; }

    public long DestroyEffectId { get; private set; }

    public SkillType SkillChanged { get; private set; }

    public SkillNumberTarget SkillNumberTarget { get; private set; }

    public int PercentValueWhenFinish { get; private set; }
}
