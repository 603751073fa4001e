using uFrame.MVVM.ViewModels;

/// <summary>
/// The list of the user's equipment: it loads once shown, a row of the one list for each piece,
/// and the tab shown keeps the rows of its category. A row's tap selects the piece that lock and
/// unlock act on.
/// </summary>
public class EquipListView : EquipListViewBase
{
    public ListViewPool Pool;

    public override void AfterShow()
    {
        base.AfterShow();
        ExecuteReloadPageEquipList();
    }

    public override void EquipsOnAdd(EquipInHeroViewModel arg1)
    {
        base.EquipsOnAdd(arg1);
        arg1.ExecuteLoadEquip();
        Pool.AddModel(arg1, model => InstantiateView("Equip", model));
    }

    public override void EquipsOnRemove(EquipInHeroViewModel arg1)
    {
        base.EquipsOnRemove(arg1);
        Pool.RemoveModel(arg1);
    }

    /// <summary>
    /// Shows the rows of the category's pieces and hides the others.
    /// </summary>
    public override void CurrentCategoryChanged(EquipCategoryViewModel arg1)
    {
        base.CurrentCategoryChanged(arg1);
        if (arg1 == null)
        {
            return;
        }
        foreach (EquipInHeroViewModel equip in EquipList.Equips)
        {
            equip.Visible = equip.UserEquip.Master.Categories.Contains(arg1.Master.Id);
        }
        Pool.FilterRefresh();
    }
}
