/*
 * Holds one boolean to enable or disable a skill battle icon.
 */
using Core.MVVM;

public class SetEnableSkillBattleIconCommand : ICommand
{
  public bool Argument {get;set;}
}
