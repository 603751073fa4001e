/// <summary>
/// Controller for guild search rows; it adds nothing to the base initialization.
/// </summary>
public class GuildSearchRowController : GuildSearchRowControllerBase
{
    public GuildSearchRowController()
    {
    }

    public override void InitializeGuildSearchRow(GuildSearchRowViewModel viewModel)
    {
        base.InitializeGuildSearchRow(viewModel);
    }
}
