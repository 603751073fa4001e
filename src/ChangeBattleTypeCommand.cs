/*
 * A payload-free ViewModelCommand whose type alone tells handlers what was requested.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class ChangeBattleTypeCommand : ViewModelCommand
{
}
