/*
 * Header creation command with no payload; only its type identifies it.
 */
using Core.MVVM;

public class CreateHeaderCommand : ICommand
{
}
