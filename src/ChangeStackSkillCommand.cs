/*
 * Stack-skill change command that holds a single boolean argument.
 */
using Core.MVVM;

public class ChangeStackSkillCommand : ICommand
{
  public bool Argument {get;set;}
}
