/*
 * Flips the guild's public flag by sending the opposite of the cached GuildInfo.Publish. For
 * example, true sends IsPublish false. The cache is written only after the server succeeds, so a
 * failed call leaves it unchanged.
 */
using com.lanbeto.aya2.flatbuffers.common;

public class SetGuildPublicAction : UserAction
{
    protected override void OnExecute()
    {
        var isPublic = !Service<GuildService>.Instance.GuildInfo.Publish;
        var request = new SetAutoAcceptGuildRequest
        {
            IsPublish = isPublic
        };
        CallApi(request, () =>
        {
            Service<GuildService>.Instance.GuildInfo.Publish = isPublic;
            OnSuccess();
        });
    }
}
