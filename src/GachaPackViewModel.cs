/// <summary>
/// Pack view model with caller-set callbacks, a bought-ruby flag and a group record kept outside
/// the bindings.
/// </summary>
public class GachaPackViewModel : GachaPackViewModelBase
{
    public System.Action<GachaPackViewModel> OnSelectThisPack;
    public bool IsGachaUseBoughtRuby;
    public UserGachaGroup myCurGroup;
    public System.Action OnRefreshLimitNumber;

    public GachaPackViewModel(string id)
        : base(id)
    {
    }
}
