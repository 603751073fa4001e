/*
 * Command to destroy a health bar; it carries no payload data.
 */
using Core.MVVM;

public class DestroyHealthBarCommand : ICommand
{
}
