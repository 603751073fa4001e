/// <summary>
/// Concrete icon-entry view model; it only forwards the id to its base.
/// </summary>
public class SelectIconItemViewModel : SelectIconItemViewModelBase
{
    public SelectIconItemViewModel (string id) : 
            base(id) {
    }
}
