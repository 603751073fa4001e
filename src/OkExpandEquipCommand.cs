/*
 * Empty ViewModelCommand, pushed by ExecuteOkExpandEquip in ExpandEquipBoxViewModelBase.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class OkExpandEquipCommand : ViewModelCommand {
}
