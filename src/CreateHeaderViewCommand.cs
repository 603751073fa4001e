/*
 * Header view creation command; it has no fields of its own.
 */
using Core.MVVM;

public class CreateHeaderViewCommand : ICommand
{
}
