/*
 * Command carrying a DungeonScheduleDayButtonViewModel as its Argument.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class SetCurrentDayButtonCommand : uFrame.MVVM.ViewModels.ViewModelCommand {

    /// <summary>
    /// The constructor does not set this field, so a receiver gets null unless the sender assigned
    /// a button.
    /// </summary>
    private DungeonScheduleDayButtonViewModel _Argument;

    public SetCurrentDayButtonCommand() {
    }

    public DungeonScheduleDayButtonViewModel Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
