/*
 * Carries no payload; its empty constructor adds nothing to the base.
 */
using uFrame.MVVM.ViewModels;

public class OpenEquipMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public OpenEquipMenuCommand() {
    }
}
