/*
 * Carries the skill list for battle icons plus an IsUse flag.
 */
using Core.MVVM;
using System.Collections.Generic;

public class LoadSkillBattleIconDataCommand : ICommand
{
    public bool IsUse { get; set; }
    public List<SkillBattle> Skills { get; set; }
}
