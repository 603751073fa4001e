/*
 * Appear command with no data fields; only its type identifies it.
 */
using Core.MVVM;

public class AppearCommand : ICommand
{
}
