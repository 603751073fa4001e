/// <summary>
/// Concrete banner view model that only passes its id to the base.
/// </summary>
public class GachaBannerViewModel : GachaBannerViewModelBase
{
    public GachaBannerViewModel(string id)
        : base(id)
    {
    }
}
