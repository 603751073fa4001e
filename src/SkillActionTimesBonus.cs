/// <summary>
/// Plain data holder grouping a skill action, hero battle, control effect type and integer count.
/// </summary>
public class SkillActionTimesBonus
{
    public MasterSkillAction SkillAction;
    public HeroBattleViewModel HeroBattle;
    public BuffControlEffectType BuffControlEffectType;
    public int Times;
}
