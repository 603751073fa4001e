/*
 * An empty ViewModelCommand subclass; its type alone identifies the command.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class OnShowCommand : ViewModelCommand
{
}
