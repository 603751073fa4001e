using Core;
using Core.Entities;
using Core.Master;
using Core.Share.Model;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.ECS;
using uFrame.IOC;
using uFrame.Logging;
using ReadyPlayerOne;
using uFrame.Serialization;

/// <summary>
/// Command with no argument.
/// </summary>
public class SelectDungeonCommand : ViewModelCommand
{
    
}
