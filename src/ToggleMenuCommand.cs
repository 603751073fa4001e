using uFrame.MVVM.ViewModels;

public class ToggleMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    /// <summary>
    /// Its one bool Argument is false until it is set.
    /// </summary>
    bool _Argument;
    public bool Argument {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
