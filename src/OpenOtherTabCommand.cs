/*
 * Command with no payload; its handler forwards the sender to OpenOtherTab.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  OpenOtherTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
