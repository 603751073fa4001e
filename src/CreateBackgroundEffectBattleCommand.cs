/*
 * Describes a background battle effect: caster, effect id, target heroes, animation event and an
 * IsUseEffectTimeFinish flag.
 */
using Core.MVVM;
using System.Collections.Generic;

public class CreateBackgroundEffectBattleCommand : ICommand
{
    public LeaderBattleViewModel Caster{get;set;}
    public long EffectId{get;set;}
    public List<HeroBattleViewModel> Targets { get; set; }
    public MasterAnimationEvent AnimationEvent { get; set; }
    public bool IsUseEffectTimeFinish { get; set; }
}
