/*
 * Pairs an effect view model with its owning hero and effect type.
 */
using Core.MVVM;

public class CreateEffectBattleViewCommand : ICommand
{
    public EffectBattleViewModel EffectBattle { get; set; }
    public HeroBattleViewModel Owner { get; set; }
    public EffectBattleEnum EffectType { get; set; }
}
