/// <summary>
/// Answers the level-up confirmation popup. Yes invokes the OnYesAction that the opener set
/// (GuildScreenController.GuildLevelUp points it at LevelUp) and then closes the popup. No only
/// closes it. OnYesAction must be set before Yes runs.
/// </summary>
public class GuildLevelUpConfirmController : GuildLevelUpConfirmControllerBase
{
    public GuildLevelUpConfirmController()
    {
    }

    public override void InitializeGuildLevelUpConfirm(GuildLevelUpConfirmViewModel viewModel)
    {
        base.InitializeGuildLevelUpConfirm(viewModel);
    }

    public override void Yes(GuildLevelUpConfirmViewModel viewModel)
    {
        base.Yes(viewModel);
        viewModel.OnYesAction();
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildLevelUpConfirmViewModel)
        });
    }

    public override void No(GuildLevelUpConfirmViewModel viewModel)
    {
        base.No(viewModel);
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildLevelUpConfirmViewModel)
        });
    }
}
