/*
 * An argument-free command that ExecuteLoadRankPointNormal pushes into the LoadRankPointNormal
 * signal.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class LoadRankPointNormalCommand : ViewModelCommand
{
}
