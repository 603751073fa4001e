/*
 * Command to load a health bar; it declares no fields.
 */
using Core.MVVM;

public class LoadHealthBarCommand : ICommand
{
}
