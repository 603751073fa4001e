/*
 * Command to enable a health bar; it has no fields.
 */
using Core.MVVM;

public class EnableHealthBarCommand : ICommand
{
}
