/*
 * A ViewModelCommand with no members and no payload of its own.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class ReloadInfoCommand : ViewModelCommand
{
}
