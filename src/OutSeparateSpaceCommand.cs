/*
 * Command to leave the separate space; it declares no members.
 */
using Core.MVVM;

public class OutSeparateSpaceCommand : ICommand
{
}
