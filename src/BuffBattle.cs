/// <summary>
/// A buff or bad status standing on a hero in battle, made from the state effect of a skill: who
/// cast it, with which skill, and how much of its duration is left.
/// </summary>
public class BuffBattle : BuffBattleBase
{
    public BuffBattle(CreateBuffBattleCommand command)
    {
        Caster = command.Caster;
        Owner = command.Target;
        SkillBattleData = command.Skill;
        Master = command.MasterSkillAction;
        IsNeverRemoved = command.IsNeverRemove;
        Duration = Master.Duration;
    }

    public LeaderBattleViewModel Caster { get; private set; }

    public HeroBattleViewModel Owner { get; private set; }

    public SkillBattleBase SkillBattleData { get; private set; }

    public MasterSkillStateEffect Master { get; private set; }

    /// <summary>
    /// A buff that stays for the whole battle: nothing removes it and its duration never runs out.
    /// </summary>
    public bool IsNeverRemoved { get; private set; }

    public int Duration { get; private set; }

    public bool IsExpired
    {
        get { return !IsNeverRemoved && Master.DurationType != DurationType.Infinity && Duration <= 0; }
    }

    /// <summary>
    /// One step of the buff's duration passes (a hit, a turn of the hero, or an overall turn, as its
    /// DurationType says).
    /// </summary>
    public void DescreaseDuration()
    {
        if (IsNeverRemoved || Master.DurationType == DurationType.Infinity || Duration <= 0)
        {
            return;
        }
        Duration--;
    }
}
