/*
 * Command with no payload; its handler forwards the sender to OpenSummonTab.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  OpenSummonTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
