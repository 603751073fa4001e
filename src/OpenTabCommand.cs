/*
 * OpenTabCommand carries a ButtonToggleViewModel as its Argument, while ResetTabCommand carries
 * nothing.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class OpenTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {

    /// <summary>
    /// Null until a sender assigns Argument, because the constructor leaves it unset.
    /// </summary>
    private ButtonToggleViewModel _Argument;

    public OpenTabCommand() {
    }

    public ButtonToggleViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}

public class ResetTabCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    public ResetTabCommand() {
    }
}
