/*
 * Describes a cut-in effect by caster, effect id, animation event and an IsUseEffectTimeFinish
 * flag.
 */
using Core.MVVM;

public class CreateCutInEffectBattleCommand : ICommand
{
    public LeaderBattleViewModel Caster { get; set; }
    public long EffectId { get; set; }
    public MasterAnimationEvent AnimationEvent { get; set; }
    public bool IsUseEffectTimeFinish { get; set; }
}
