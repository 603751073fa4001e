/*
 * A command carrying one CastleRushDifficulty in Argument, a plain get and set over a private
 * field with no checks. It holds default(CastleRushDifficulty) until set.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class ChangeDifficultyCommand : ViewModelCommand
{
    private CastleRushDifficulty _Argument;
    
    public CastleRushDifficulty Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}
