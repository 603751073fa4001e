/*
 * An empty command that ExecuteTest pushes through the popup's Test signal.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class TestCommand : ViewModelCommand
{
}
