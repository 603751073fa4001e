/*
 * Command carrying a single long Argument, which stays 0 unless the sender sets it, because the
 * constructor leaves it untouched.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class LoadDayCommand : uFrame.MVVM.ViewModels.ViewModelCommand {

    private long _Argument;

    public LoadDayCommand() {
    }

    public long Argument
    {
        get { return _Argument; }
        set { _Argument = value; }
    }
}
