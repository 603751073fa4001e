/// <summary>
/// One rule of the skill engine: SkillEngine keeps one handler for each skill action type and one
/// for each state type, and hands every action or state effect of a skill to its handler, which
/// reports what it did through input.CallBack.
/// </summary>
public abstract class SkillActionHandler
{
    public abstract void Execute(SkillInputData input, MasterSkillAction skillAction);

    public abstract void ExecuteStateEffect(SkillInputData input, MasterSkillStateEffect skillStateEffect);
}
