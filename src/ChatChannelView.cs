/*
 * Shows one chat channel: a status banner while the channel is not ready, and a looping scroll
 * list of its messages that is refilled one frame after a set-list command.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ChatChannelView : ChatChannelViewBase, IItemDelegate
{
    public GameObject _ObjChannelState;
    public Text _TxtChannelState;
    public LoopVerticalScrollRect VerticalScrollRect;

    private void Awake()
    {
        VerticalScrollRect.Delegate = this;
    }

    public override void AfterBind()
    {
        base.AfterBind();

        OnEvent<ReconnectChanelCommand>().Subscribe(ReconectChatChannelHandler);
    }

    public void ReconectChatChannelHandler(ReconnectChanelCommand cmd)
    {
        // Reloads only for a reconnect aimed at this channel's type, and only when the channel is
        // not already Ready.
        if (cmd.ChannelType == ChatChannel.ChannelType && ChatChannel.ChannelState != ChannelState.Ready)
            ChatChannel.ExecuteReloadChatChanel();
    }

    public void CreateViewModelDone(object vm)
    {
    }

    void OnDestroy()
    {
        ChatChannel.CleanupEvents();
    }

    public string GetStatus(ChannelState arg1)
    {
        // Ready, for example, becomes the key CHAT_READY.
        return Localize.Get("CHAT_" + arg1.ToString().ToUpper());
    }

    public override void ChannelStateChanged(ChannelState arg1)
    {
        SetActive(_ObjChannelState, arg1 != ChannelState.Ready);
        SetText(_TxtChannelState, GetStatus(arg1), "{0}");
    }

    public override void SetListExecuted(SetListCommand command)
    {
        RunnerExtension.DelayOneFrame(this, () =>
        {
            // With 10 messages the second argument is 7.
            VerticalScrollRect.SetList(ChatChannel.MessageDatas, ChatChannel.MessageDatas.Count-3);    
        });        
    }
}
