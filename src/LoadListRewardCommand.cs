/*
 * A ViewModelCommand with no fields or properties of its own.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class LoadListRewardCommand : ViewModelCommand
{
}
