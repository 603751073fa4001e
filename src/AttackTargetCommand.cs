/*
 * Attack-target command that declares no members, so it carries no target itself.
 */
using Core.MVVM;

public class AttackTargetCommand : ICommand
{
}
