/*
 * An argument-free command pushed into the LoadRewardEasy signal by ExecuteLoadRewardEasy.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class LoadRewardEasyCommand : ViewModelCommand
{
}
