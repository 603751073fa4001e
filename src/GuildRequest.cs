/*
 * Base for guild socket requests: the constructor captures the current guild and user ids, and
 * Request sends the subclass's command and JSON-serialized parameters with them through
 * ApiRealtimeClient, handing replies to ProcessResponse and failures to ProcessRetry.
 */
using System;
using com.lanbeto.aya2.flatbuffers.common;

public abstract class GuildRequest : SocketRequest
{
    private long _guildId;
    private long _userId;

    public GuildRequest() {
        _guildId = Service<GuildService>.Instance.GuildId;
        _userId = Service<UserInfoService>.Instance.UserInfo.Id;
    }

    protected void SetGuildId(long guildId) {
        _guildId = guildId;
    }

    public override void Request<T>(Action<T> onSuccess, Action<StatusCode> onError = null)
    {
        var command = GetCommand();
        // GetParam runs here, before the send closure first executes, so a subclass that calls
        // SetGuildId inside GetParam changes the id sent; every retry reuses this same JSON.
        var param = MiniJSON.Json.Serialize(GetParam());

        Action request = null;
        // The closure is declared first and assigned afterward so it can pass itself to
        // ProcessRetry for another attempt; a non-empty CheatResponseJson skips the network call.
        request = () =>
        {
            ShowLoading(false);

            if (string.IsNullOrEmpty(CheatResponseJson))
            {
                Service<ApiRealtimeClient>.Instance.GuildRequest(RequestId, _guildId, _userId, command,
                    param,
                    obj => { ProcessResponse((string) obj, onSuccess, onError); },
                    error => { ProcessRetry(error, request, onError); });
            }
            else
            {
                // for Debug
                ProcessResponse(CheatResponseJson, onSuccess, onError);
            }
        };

        request();
    }
}
