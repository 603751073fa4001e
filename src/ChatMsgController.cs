/*
 * InitializeChatMsg only defers to the base, so setup stays unchanged.
 */
using UnityEngine;

public class ChatMsgController : ChatMsgControllerBase
{
    public override void InitializeChatMsg(ChatMsgViewModel viewModel)
    {
        base.InitializeChatMsg(viewModel);
    }
}
