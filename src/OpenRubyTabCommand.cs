/*
 * Command with no payload; its handler forwards the sender to OpenRubyTab.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  OpenRubyTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
