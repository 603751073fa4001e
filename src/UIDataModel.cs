/// <summary>
/// Enums for chat message origin, send state, content check status, channel kind and channel
/// connection state.
/// </summary>
public enum ChatMsgType
{
	Server,
	Client
}

public enum ChatMsgState
{
	Sent,
	NotGoodWord,
	Error,
	Sending
}

public enum ChatContentStatusEnum
{
    WaittingForSever,
    NotGoodWord,
    Ok
}

public enum ChannelType
{
    Global,
    Guild
}

public enum ChannelState
{
    Closed,
    Ready,
    Joining,
    Connecting
}
