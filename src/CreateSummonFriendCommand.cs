/*
 * Carries the hero view model of the friend being summoned.
 */
using Core.MVVM;

public class CreateSummonFriendCommand : ICommand
{
    public HeroBattleViewModel Summon { get; set; }
}
