/// <summary>
/// Initializes the guerrilla shop view model with only the base behavior.
/// </summary>
public class GuerrillaShopController : GuerrillaShopControllerBase
{
    public override void InitializeGuerrillaShop(GuerrillaShopViewModel viewModel)
    {
        base.InitializeGuerrillaShop(viewModel);
    }
}
