/*
 * Carries no data; ExecuteReloadChatBox publishes a new instance through its signal.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ReloadChatBoxCommand : ViewModelCommand
{
    public ReloadChatBoxCommand() : base()
    {
    }
}
