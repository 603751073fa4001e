/*
 * Row data for one LeaderHelper and its selection state, linked to a SummonFriendViewModel through
 * ViewModel.
 */
using Core.MVVM;

public class LeaderHelperData : ViewModelData
{
    public LeaderHelper LeaderHelper
    {
        get;
        set;
    }

    public bool Selected
    {
        get;
        set;
    }

    public SummonFriendViewModel ViewModel
    {
        get
        {
            return (SummonFriendViewModel)ViewModelBase;
        }
        set
        {
            ViewModelBase = value;
        }
    }
    protected override void CacheDataFromViewModel()
    {
        // Selected is copied back before the view model is detached, so the selection outlives the
        // link.
        Selected = ViewModel.Selected;
        ViewModel = null;
    }
}
