/*
 * Command with no data, published on the kernel; bound mission views unload animations when it
 * arrives.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

using UnityEngine;
using uFrame.MVVM.ViewModels;

public class UnloadHeroAnimationCommand : ViewModelCommand
{
    public UnloadHeroAnimationCommand()
    {
    }
}
