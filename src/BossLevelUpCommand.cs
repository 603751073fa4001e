/*
 * Boss level-up command that carries a single integer argument.
 */
using Core.MVVM;

public class BossLevelUpCommand : ICommand
{
  public int Argument {get;set;}
}
