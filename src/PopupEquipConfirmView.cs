using uFrame.MVVM.Views;

/// <summary>
/// The popup that confirms equipping, taking off or selling: each piece it lists is loaded as its
/// row is made, so the row shows the piece; the rows of a former showing leave it.
/// </summary>
public class PopupEquipConfirmView : PopupEquipConfirmViewBase
{
    public override void EquipsAdded(ViewBase view)
    {
        base.EquipsAdded(view);
        ((EquipViewModel)view.ViewModelObject).ExecuteLoadEquip();
    }

    public override void EquipsRemoved(ViewBase view)
    {
        base.EquipsRemoved(view);
        Destroy(view.gameObject);
    }
}
