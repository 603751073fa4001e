/*
 * Carries no data; ExecuteCloseChatBox publishes a fresh instance on its signal.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class CloseChatBoxCommand : ViewModelCommand
{
    public CloseChatBoxCommand() : base()
    {
    }
}
