/*
 * An empty command sent through the popup's LoadRankScore signal by ExecuteLoadRankScore.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class LoadRankScoreCommand : ViewModelCommand
{
}
