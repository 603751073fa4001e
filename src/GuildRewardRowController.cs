/// <summary>
/// Controller for guild reward rows; it adds nothing to the base initialization.
/// </summary>
public class GuildRewardRowController : GuildRewardRowControllerBase
{
    public GuildRewardRowController()
    {
    }

    public override void InitializeGuildRewardRow(GuildRewardRowViewModel viewModel)
    {
        base.InitializeGuildRewardRow(viewModel);
    }
}
