using uFrame.MVVM.Views;

/// <summary>
/// Selling equipment: it loads once shown, a row for each piece (those the condition keeps out
/// hidden), and a row's tap selects or unselects the piece to sell.
/// </summary>
public class EquipSellView : EquipSellViewBase
{
    public ListViewPool Pool;

    public override void AfterShow()
    {
        base.AfterShow();
        ExecuteReloadPageEquipSell();
    }

    public override void EquipsOnAdd(EquipViewModel arg1)
    {
        base.EquipsOnAdd(arg1);
        Pool.AddModel(arg1, model => InstantiateView("Equip", model));
    }

    public override void EquipsOnRemove(EquipViewModel arg1)
    {
        base.EquipsOnRemove(arg1);
        Pool.RemoveModel(arg1);
    }

    public override void SelectedEquipsRemoved(ViewBase view)
    {
        base.SelectedEquipsRemoved(view);
        Destroy(view.gameObject);
    }

    /// <summary>
    /// The rows show their pieces, and those the condition hides leave the list.
    /// </summary>
    public override void ReloadEquipSellDoneExecuted(ReloadEquipSellDoneCommand command)
    {
        base.ReloadEquipSellDoneExecuted(command);
        foreach (EquipViewModel equip in EquipSell.Equips)
        {
            equip.ExecuteLoadEquip();
        }
        Pool.FilterRefresh();
    }
}
