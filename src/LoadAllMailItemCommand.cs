/*
 * Command with no payload; its handler forwards the sender to LoadAllMailItem.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  LoadAllMailItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
