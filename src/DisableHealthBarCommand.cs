/*
 * Command to disable a health bar; it has no fields.
 */
using Core.MVVM;

public class DisableHealthBarCommand : ICommand
{
}
