/*
 * Empty ViewModelCommand, pushed by ExecuteReloadPageExpandEquip through the ReloadPageExpandEquip
 * signal.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ReloadPageExpandEquipCommand : ViewModelCommand {
}
