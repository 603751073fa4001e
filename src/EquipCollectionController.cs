using System.Linq;
using UniRx;

/// <summary>
/// The equip collection: every master equip, by category tab, filtered by the page's condition.
/// </summary>
public class EquipCollectionController : EquipCollectionControllerBase
{
    /// <summary>
    /// Makes the category tabs on the first load, then shows the selected tab, the first one to
    /// begin with.
    /// </summary>
    public override void ReloadPageCollectionEquip(EquipCollectionViewModel viewModel)
    {
        base.ReloadPageCollectionEquip(viewModel);
        if (viewModel.SelectCondition == null)
        {
            viewModel.SelectCondition = EquipSelectCondition.All();
        }
        if (viewModel.Categories.Count == 0)
        {
            foreach (MasterEquipCategory master in DataService<long, MasterData>.Instance.GetAll<MasterEquipCategory>())
            {
                EquipCategoryViewModel category = this.CreateViewModel<EquipCategoryViewModel>();
                category.Master = master;
                category.SelectThisEquipCategory.Subscribe(command => OnSelectCategory(viewModel, category));
                viewModel.Categories.Add(category);
            }
        }
        EquipCategoryViewModel current = viewModel.CurrentCategory ?? viewModel.Categories.FirstOrDefault();
        if (current != null)
        {
            current.ExecuteSelectThisEquipCategory();
        }
        viewModel.ExecuteReloadPageCollectionEquipDone();
    }

    /// <summary>
    /// Shows the equips of the current category whose rarity and type the condition allows.
    /// </summary>
    public override void FilterEquipCollection(EquipCollectionViewModel viewModel)
    {
        base.FilterEquipCollection(viewModel);
        EquipSelectCondition condition = viewModel.SelectCondition;
        long categoryId = viewModel.CurrentCategory != null ? viewModel.CurrentCategory.Master.Id : -1;
        foreach (MasterEquipMiniViewModel mini in viewModel.Equips)
        {
            MasterEquip equip = mini.Equip;
            int rarity = (int)equip.Rarity;
            mini.Visible = equip.Categories != null && equip.Categories.Contains(categoryId)
                && (condition == null || (rarity >= condition.MinRarity && rarity <= condition.MaxRarity
                    && (condition.Types == null || condition.Types.Contains(equip.Type))));
        }
    }

    public override void ChangeSortCollectionEquip(EquipCollectionViewModel viewModel, SortDirection arg)
    {
        base.ChangeSortCollectionEquip(viewModel, arg);
        viewModel.SortDirection = arg;
    }

    /// <summary>
    /// Marks the tab, adds the category's equips the first time it is shown, and filters the page.
    /// </summary>
    private void OnSelectCategory(EquipCollectionViewModel viewModel, EquipCategoryViewModel category)
    {
        foreach (EquipCategoryViewModel each in viewModel.Categories)
        {
            each.IsSelect = each == category;
        }
        viewModel.CurrentCategory = category;
        long categoryId = category.Master.Id;
        if (!viewModel.LoadedCategories.Contains(categoryId))
        {
            viewModel.LoadedCategories.Add(categoryId);
            foreach (MasterEquip master in Service<EquipService>.Instance.GetAllMasterEquips())
            {
                if (master.Categories == null || !master.Categories.Contains(categoryId) || viewModel.Equips.Any(x => x.Equip == master))
                {
                    continue;
                }
                MasterEquipMiniViewModel mini = this.CreateViewModel<MasterEquipMiniViewModel>();
                mini.Equip = master;
                mini.SelectMasterEquip = selected => viewModel.CurrentEquip = selected;
                viewModel.Equips.Add(mini);
            }
        }
        viewModel.ExecuteFilterEquipCollection();
    }
}
