/*
 * Chat message view model that adds MsgId, UserId and a CanAddFriend flag defaulting to true to
 * the generated base, and holds attached data through IViewModelUframeData.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ChatMsgViewModel : ChatMsgViewModelBase,IViewModelUframeData
{
    public int MsgId;
    public long UserId;
    public bool CanAddFriend = true ;
    public ChatMsgViewModel(string id)
        : base(id)
    {

    }

    /// <summary>
    /// Typed access to ViewModelUframeData; the getter throws InvalidCastException if another data
    /// type is stored and returns null when none is.
    /// </summary>
    public ChatMsgData Data
    {
        get
        {
            return (ChatMsgData)ViewModelUframeData;
        }
        set
        {
            ViewModelUframeData = value; 
        }
    }

    public ViewModelUframeData ViewModelUframeData { get; set; }
}
