/*
 * Layer manager commands. Only HideLayerCommand (a bool) and PreloadCommonScreenCommand (a
 * ViewModel) carry an argument, and ProcessQueueingTasksCommand is the one that does not derive
 * from ViewModelCommand.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class ShowLayerCommand : ViewModelCommand
{

}

public class HideLayerCommand : ViewModelCommand
{

    private bool _Argument;

    public bool Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
public class ProcessScheduleTasksCommand : ViewModelCommand
{

}
public class PreloadCommonScreenCommand : ViewModelCommand
{

    private ViewModel _Argument;

    public ViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
public class ClickBackLayerCommand : ViewModelCommand
{
}
public class ProcessQueueingTasksCommand
{
}
