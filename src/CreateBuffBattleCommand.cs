/*
 * Describes a buff to create: caster, pivot type, target hero, skill, master state effect and a
 * never-remove flag.
 */
using Core.MVVM;

public class CreateBuffBattleCommand : ICommand
{
  public LeaderBattleViewModel Caster { get; set; }
  public EffectPivotType PivotType { get; set; }
  public HeroBattleViewModel Target { get; set; }
  public SkillBattleBase Skill { get; set; }
  public MasterSkillStateEffect MasterSkillAction { get; set; }
  public bool IsNeverRemove { get; set; }
}
