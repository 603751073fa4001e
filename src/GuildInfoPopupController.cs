/*
 * Handles the guild info popup. Close publishes a close for this popup type. Join runs
 * JoinGuildAction for the displayed guild and raises a GuildEvent chosen by the membership status
 * the action reports.
 */
using uFrame.Kernel;

public class GuildInfoPopupController : GuildInfoPopupControllerBase
{
    public GuildInfoPopupController()
    {
    }

    public override void InitializeGuildInfoPopup(GuildInfoPopupViewModel viewModel)
    {
        base.InitializeGuildInfoPopup(viewModel);
    }

    public override void Close(GuildInfoPopupViewModel viewModel)
    {
        base.Close(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildInfoPopupViewModel)
        });
    }

    public override void Join(GuildInfoPopupViewModel viewModel)
    {
        base.Join(viewModel);

        JoinGuildAction action = new JoinGuildAction { GuildInfo = viewModel.GuildInfo };

        // Requested refreshes the outgoing request list and Accepted refreshes the screen status.
        // Any other status raises nothing, and Join never closes the popup itself.
        action.Execute(status => {
            switch (status) {
                case GuildMember.MemberStatus.Requested:
                    EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestOut");
                    break;
                case GuildMember.MemberStatus.Accepted:
                    EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
                    break;
            }
        });
    }
}
