/*
 * Holds one IsLoad flag selecting skeleton load versus unload.
 */
using Core.MVVM;

public class SetLoadOrUnloadSkeletonCommand : ICommand
{
    public bool IsLoad { get; set; }
}
