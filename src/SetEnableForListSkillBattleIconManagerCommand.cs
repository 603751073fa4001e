/*
 * Holds one boolean to enable or disable the skill icon manager list.
 */
using Core.MVVM;

public class SetEnableForListSkillBattleIconManagerCommand : ICommand
{
  public bool Argument {get;set;}
}
