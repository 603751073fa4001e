/*
 * Empty ViewModelCommand subclass whose instance carries no data of its own.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class RefreshChatMsgCommand : ViewModelCommand
{
    public RefreshChatMsgCommand() : base()
    {
    }
}
