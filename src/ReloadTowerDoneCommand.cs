/*
 * Plain class with an empty constructor and no base command type.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ReloadTowerDoneCommand {
    public ReloadTowerDoneCommand() { }
}
