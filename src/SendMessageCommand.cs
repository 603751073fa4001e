/*
 * Carries no text, so handlers read the message from the channel view model.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class SendMessageCommand : ViewModelCommand
{
    public SendMessageCommand() : base()
    {
    }
}
