/*
 * A ViewModelCommand that declares nothing; only its type distinguishes it.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class OpenGuildCommand : ViewModelCommand
{
}
