/*
 * Command with no payload; its handler forwards the sender to OpenGoldTab.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  OpenGoldTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
