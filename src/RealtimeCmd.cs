using com.lanbeto.aya2.flatbuffers.common;

/// <summary>
/// The commands of the notices that NotifyManager routes: the server ends a session with a CLOSE
/// notice that carries the reason in its error code, and API notices carry the api's sub-commands.
/// </summary>
public enum RealtimeCmd : sbyte
{
    Error = Cmd.CLOSE,
    Notify = Cmd.API
}
