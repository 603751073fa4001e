/*
 * Declares view-model command types for common model interactions that carry no data of their own.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class OnClickOnItemCommand : ViewModelCommand
{
}

public class CloseCommonModelCommand : ViewModelCommand
{
}

public class InitCommonModelCommand : ViewModelCommand
{

}

public class OnClickCommand : ViewModelCommand
{
}
