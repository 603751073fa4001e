/*
 * An argument-free command that CastleRushRankInfoPopupViewModelBase.ExecuteClose sends through
 * its Close signal.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public class CloseCommand : ViewModelCommand
{
}
