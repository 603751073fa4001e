/*
 * A ViewModelCommand subclass with no members; its type alone identifies it.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class CallbackCommand : ViewModelCommand
{
}
