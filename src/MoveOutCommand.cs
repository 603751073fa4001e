/*
 * A member-less ViewModelCommand that carries no payload beyond its type.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class MoveOutCommand : ViewModelCommand
{
}
