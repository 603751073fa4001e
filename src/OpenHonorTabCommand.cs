/*
 * Command with no payload; its handler forwards the sender to OpenHonorTab.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  OpenHonorTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
