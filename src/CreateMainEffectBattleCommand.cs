/*
 * Describes a main skill effect: caster, effect id, skill, target heroes, animation event and an
 * IsUseEffectTimeFinish flag.
 */
using Core.MVVM;
using System.Collections.Generic;

public class CreateMainEffectBattleCommand : ICommand
{
    public LeaderBattleViewModel Caster {get;set;}
    public long EffectId {get;set;}
    public SkillBattle SkillBattle { get; set; }
    public List<HeroBattleViewModel> Targets { get; set; }
    public MasterAnimationEvent AnimationEvent { get; set; }
    public bool IsUseEffectTimeFinish { get; set; }
}
