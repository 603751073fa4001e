/*
 * Command to move to the next wave; it has no fields.
 */
using Core.MVVM;

public class MoveNextWaveCommand : ICommand
{
}
