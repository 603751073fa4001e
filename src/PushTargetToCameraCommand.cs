/*
 * Command to push the target to the camera; it carries no data.
 */
using Core.MVVM;

public class PushTargetToCameraCommand : ICommand
{
}
