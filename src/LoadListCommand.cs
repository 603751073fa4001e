/*
 * ViewModelCommand subclass with an explicit empty constructor and no added data.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class LoadListCommand : ViewModelCommand {
    public LoadListCommand() { }
}
