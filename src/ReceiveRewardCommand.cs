/*
 * An empty ViewModelCommand; handlers identify it purely by its type.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class ReceiveRewardCommand : ViewModelCommand
{
}
