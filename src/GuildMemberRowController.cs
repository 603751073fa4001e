/// <summary>
/// Controller for guild member rows; it adds nothing to the base initialization.
/// </summary>
public class GuildMemberRowController : GuildMemberRowControllerBase
{
    public GuildMemberRowController()
    {
    }

    public override void InitializeGuildMemberRow(GuildMemberRowViewModel viewModel)
    {
        base.InitializeGuildMemberRow(viewModel);
    }
}
