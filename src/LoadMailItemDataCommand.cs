/*
 * Command with no payload; MailItemControllerBase routes its sender to LoadMailItemData.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  LoadMailItemDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
