/*
 * Command with no payload; its handler calls DisableButtonClaimAll with the sending view model.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  DisableButtonClaimAllCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
