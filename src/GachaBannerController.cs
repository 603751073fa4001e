/// <summary>
/// Initializes the gacha banner view model with only the base behavior.
/// </summary>
public class GachaBannerController : GachaBannerControllerBase
{
    public override void InitializeGachaBanner(GachaBannerViewModel viewModel)
    {
        base.InitializeGachaBanner(viewModel);
    }
}
