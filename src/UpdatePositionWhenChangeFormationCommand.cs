/*
 * Command to update positions after a formation change; it has no data.
 */
using Core.MVVM;

public class UpdatePositionWhenChangeFormationCommand : ICommand
{
}
