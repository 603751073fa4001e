using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

/// <summary>
/// The equipment collection: it loads once shown, a row for each master equipment of the pages
/// opened, those of the page and its filter shown; a row's tap makes its equipment the current one.
/// </summary>
public class EquipCollectionView : EquipCollectionViewBase
{
    public ListViewPool Pool;

    public override void AfterShow()
    {
        base.AfterShow();
        ExecuteReloadPageCollectionEquip();
    }

    public override void EquipsOnAdd(MasterEquipMiniViewModel arg1)
    {
        base.EquipsOnAdd(arg1);
        Pool.AddModel(arg1, CreateRow);
    }

    public override void EquipsOnRemove(MasterEquipMiniViewModel arg1)
    {
        base.EquipsOnRemove(arg1);
        Pool.RemoveModel(arg1);
    }

    public override void FilterEquipCollectionExecuted(FilterEquipCollectionCommand command)
    {
        base.FilterEquipCollectionExecuted(command);
        Pool.FilterRefresh();
    }

    /// <summary>
    /// A pooled row shows one model after another, so its tap passes on the one it shows.
    /// </summary>
    private ViewBase CreateRow(ViewModel model)
    {
        ViewBase row = InstantiateView("MasterEquipMini", model);
        row.GetComponent<Button>().onClick.AddListener(() =>
        {
            var mini = row.ViewModelObject as MasterEquipMiniViewModel;
            if (mini != null && mini.SelectMasterEquip != null)
            {
                mini.SelectMasterEquip(mini);
            }
        });
        return row;
    }
}
