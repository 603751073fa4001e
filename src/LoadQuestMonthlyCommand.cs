using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;


public partial class LoadQuestMonthlyCommand : uFrame.MVVM.ViewModels.ViewModelCommand
{
}
