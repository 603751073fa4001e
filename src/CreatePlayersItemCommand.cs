/*
 * Command to create player items; it declares no members beyond ICommand.
 */
using Core.MVVM;

public class CreatePlayersItemCommand : ICommand
{
}
