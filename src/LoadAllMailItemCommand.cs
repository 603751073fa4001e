using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Events;
using uFrame.Serialization;

/// <summary>
/// Loads every mail regardless of type; it carries no argument.
/// </summary>
public class  LoadAllMailItemCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
}
