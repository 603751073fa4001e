/*
 * Carries the skill for a new battle icon plus an IsUse flag.
 */
using Core.MVVM;

public class CreateSkillBattleIconCommand : ICommand
{
    public bool IsUse { get; set; }
    public SkillBattle Skill { get; set; }
}
