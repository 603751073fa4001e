/*
 * Boss-appearance check command; it declares no members of its own.
 */
using Core.MVVM;

public class CheckAppearBossCommand : ICommand
{
}
