/*
 * Pairs a BuffBattle with the hero view model that owns it.
 */
using Core.MVVM;

public class CreateBuffBattleViewCommand : ICommand
{
    public BuffBattle BuffBattle { get; set; }
    public HeroBattleViewModel Owner { get; set; }
}
