/*
 * Concrete summon-friend view model whose row data is a LeaderHelperData. Select and unselect set
 * Selected on both the view model and that data, keeping them equal. Select also raises the
 * tutorial event OnSelectSummonFriend.
 */
using Core.MVVM;

public class SummonFriendViewModel : SummonFriendViewModelBase, IViewModelData
{
    public LeaderHelperData Data
    {
        get
        {
            return (LeaderHelperData)ViewModelData;
        }
        set
        {
            ViewModelData = value;
        }
    }

    public virtual ViewModelData ViewModelData
    {
        get;
        set;
    }

    public override void OnSelect(OnSelectCommand command)
    {
        base.OnSelect(command);
        Selected = true;
        Data.Selected = true;

        EventNotifier<TutorialEvent>.Instance.Notify("OnSelectSummonFriend");
    }

    public override void OnUnSelect(OnUnSelectCommand command)
    {
        base.OnUnSelect(command);
        Selected = false;
        Data.Selected = false;
    }
}
