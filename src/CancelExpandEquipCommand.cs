/*
 * Empty ViewModelCommand, sent through the CancelExpandEquip signal of
 * ExpandEquipBoxViewModelBase.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CancelExpandEquipCommand : ViewModelCommand {
}
