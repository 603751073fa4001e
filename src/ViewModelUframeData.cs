/*
 * Mirrors ViewModelData for uFrame view models. Subclasses override CacheDataFromViewModel, which
 * runs only when ViewModelBase's attached data is this exact instance.
 */
using uFrame.MVVM.ViewModels;

public class ViewModelUframeData
{
    public ViewModelUframeData()
    {
    }

    public ViewModel ViewModelBase { get; set; }

    public void CheckCacheDataFromViewModel()
    {
        var source = ViewModelBase as IViewModelUframeData;
        if (source != null)
            if (source.ViewModelUframeData != null &&
                (object) source.ViewModelUframeData == this)
                CacheDataFromViewModel();
    }

    protected virtual void CacheDataFromViewModel()
    {
    }
}
