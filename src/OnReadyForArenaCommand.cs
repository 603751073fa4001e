/*
 * Empty command type whose handlers receive no argument of their own.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class OnReadyForArenaCommand : ViewModelCommand {
}
