/*
 * Command to push a hero into the separate space; it has no fields.
 */
using Core.MVVM;

public class PushHeroIntoSeparateSpaceCommand : ICommand
{
}
