/*
 * Extends ChatBoxViewModelBase with a public CanAddFriend flag that starts true.
 */
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class ChatBoxViewModel : ChatBoxViewModelBase
{
 public bool CanAddFriend=true;

    public ChatBoxViewModel(string id) : 
            base(id)
    {

    }
}
