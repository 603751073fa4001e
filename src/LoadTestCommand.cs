/*
 * Declares a command type that adds no members to ViewModelCommand.
 */
using Core;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;

public class LoadTestCommand : ViewModelCommand
{
    
}
