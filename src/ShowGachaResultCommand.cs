/*
 * ViewModelCommand with no payload; it adds no fields or members to its base.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ShowGachaResultCommand : ViewModelCommand {
}
