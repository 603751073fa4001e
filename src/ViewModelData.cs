/*
 * Base for per-item data tied to a Core.MVVM view model. The overridable cache hook runs only
 * while the view model and this data still point at each other.
 */
using Core.MVVM;

public class ViewModelData
{
    public ViewModelData()
    {
    }

    public ViewModel ViewModelBase { get; set; }

    public void CheckCacheDataFromViewModel()
    {
        var source = ViewModelBase as IViewModelData;
        if (source != null)
            if (source.ViewModelData != null && (object) source.ViewModelData == this)
                CacheDataFromViewModel();
    }

    protected virtual void CacheDataFromViewModel()
    {
    }
}
