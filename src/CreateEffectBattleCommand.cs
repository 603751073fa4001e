/*
 * Describes one battle effect: pause time, caster, pivot type, target, effect type and id, the
 * skill, and the animation event behind it.
 */
using Core.MVVM;

public class CreateEffectBattleCommand : ICommand
{
  public long PauseTime {get;set;}
  public LeaderBattleViewModel Caster {get;set;}
  public EffectPivotType PivotType {get;set;}
  public HeroBattleViewModel Target {get;set;}
  public EffectBattleEnum EffectType { get; set; }
  public long EffectId {get;set;}
  public SkillBattleBase SkillBattle {get;set;}
    public MasterAnimationEvent AnimationEvent { get; set; }
}
