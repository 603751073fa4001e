using Core;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.Logging;
using uFrame.Serialization;

/// <summary>
/// Command with no argument.
/// </summary>
public class LoadDataDungeonsCommand : ViewModelCommand
{
    
}
