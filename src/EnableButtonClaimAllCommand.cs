/*
 * Command with no payload; its handler calls EnableButtonClaimAll with the sending view model.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  EnableButtonClaimAllCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
