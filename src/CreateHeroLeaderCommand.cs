/*
 * Carries the summon icon view model used to create the hero leader.
 */
using Core.MVVM;

public class CreateHeroLeaderCommand : ICommand
{
  public HeroSummonIconViewModel Argument {get;set;}
}
