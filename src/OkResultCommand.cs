/*
 * Command type deriving from ViewModelCommand; it declares no members of its own.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

public class OkResultCommand : ViewModelCommand
{

}
