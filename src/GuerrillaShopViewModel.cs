/// <summary>
/// Concrete shop view model that only forwards its id to the base.
/// </summary>
public class GuerrillaShopViewModel : GuerrillaShopViewModelBase
{
    public GuerrillaShopViewModel(string id)
        : base(id)
    {
    }
}
