using System.Linq;
using uFrame.Kernel;

/// <summary>
/// The chat box: its global and guild channels, which one is shown, and the chat badge while the
/// box is open. The global channel is the first chat channel of the master data; the guild channel
/// is the player's guild, which the guild service finds when its tab opens, and opens only while the
/// player is in one.
/// </summary>
public class ChatBoxController : ChatBoxControllerBase
{
    public override void InitializeChatBox(ChatBoxViewModel viewModel)
    {
        base.InitializeChatBox(viewModel);
        Service<BadgeNumService>.Instance.OpenChatBox(true);
        Service<BadgeNumService>.Instance.ClearBadgeNumChat();

        var globalChannel = DataService<long, MasterData>.Instance.GetAll<MasterChatChannel>().FirstOrDefault();
        viewModel.Channels.Add(CreateChannel(ChannelType.Global, globalChannel != null ? globalChannel.Id : 0));
        viewModel.Channels.Add(CreateChannel(ChannelType.Guild, Service<GuildService>.Instance.GuildId));
        OpenGlobalChannel(viewModel);
    }

    public override void OpenGlobalChannel(ChatBoxViewModel viewModel)
    {
        base.OpenGlobalChannel(viewModel);
        OpenChannel(viewModel, ChannelType.Global);
    }

    public override void OpenGuildChannel(ChatBoxViewModel viewModel)
    {
        base.OpenGuildChannel(viewModel);
        Service<GuildService>.Instance.GetUserGuildStatus(status =>
        {
            if (!Service<GuildService>.Instance.IsInGuild())
                return;
            var channel = GetChannel(viewModel, ChannelType.Guild);
            channel.ChannelId = Service<GuildService>.Instance.GuildId;
            OpenChannel(viewModel, ChannelType.Guild);
        });
    }

    public override void ReloadChatBox(ChatBoxViewModel viewModel)
    {
        base.ReloadChatBox(viewModel);
        GetChannel(viewModel, viewModel.CurrentChannel).ExecuteReloadChatChanel();
    }

    /// <summary>
    /// The channels stop listening to the socket; the badge counts again from now on.
    /// </summary>
    public override void CloseChatBox(ChatBoxViewModel viewModel)
    {
        base.CloseChatBox(viewModel);
        foreach (var channel in viewModel.Channels)
            channel.CleanupEvents();
        Service<BadgeNumService>.Instance.OpenChatBox(false);
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(ChatBoxViewModel)
        });
    }

    /// <summary>
    /// A channel is joined when it is first shown, and again when it is not Ready.
    /// </summary>
    private void OpenChannel(ChatBoxViewModel viewModel, ChannelType type)
    {
        viewModel.CurrentChannel = type;
        var channel = GetChannel(viewModel, type);
        if (channel.ChannelState != ChannelState.Ready && channel.ChannelState != ChannelState.Joining)
            channel.ExecuteReloadChatChanel();
    }

    private ChatChannelViewModel CreateChannel(ChannelType type, long channelId)
    {
        var channel = CreateViewModel<ChatChannelViewModel>();
        channel.ChannelType = type;
        channel.ChannelId = channelId;
        channel.ChannelState = ChannelState.Closed;
        return channel;
    }

    private static ChatChannelViewModel GetChannel(ChatBoxViewModel viewModel, ChannelType type)
    {
        return viewModel.Channels.First(c => c.ChannelType == type);
    }
}
