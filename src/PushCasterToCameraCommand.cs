/*
 * Command to push the caster to the camera; it carries no data.
 */
using Core.MVVM;

public class PushCasterToCameraCommand : ICommand
{
}
