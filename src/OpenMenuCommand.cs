/*
 * Open-menu command with no fields; only its type identifies it.
 */
using Core.MVVM;

public class OpenMenuCommand : ICommand
{
}
