using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The master equips of one category: sorts them and marks the one chosen.
/// </summary>
public class EquipCategoryMasterBoxController : EquipCategoryMasterBoxControllerBase
{
    /// <summary>
    /// Reorders the box by icon, rarity and id in the given direction.
    /// </summary>
    public override void ChangeSortEquip(EquipCategoryMasterBoxViewModel viewModel, SortDirection arg)
    {
        base.ChangeSortEquip(viewModel, arg);
        var comparer = new EquipViewModel.MasterEquipComparer(arg);
        List<MasterEquipViewModel> sorted = viewModel.Equips.OrderBy(x => x, Comparer<MasterEquipViewModel>.Create(comparer.Compare)).ToList();
        for (int i = 0; i < sorted.Count; i++)
        {
            viewModel.Equips.Move(viewModel.Equips.IndexOf(sorted[i]), i);
        }
    }

    public override void SelectEquipInCategory(EquipCategoryMasterBoxViewModel viewModel, MasterEquipViewModel arg)
    {
        base.SelectEquipInCategory(viewModel, arg);
        foreach (MasterEquipViewModel equip in viewModel.Equips)
        {
            equip.IsSelect = equip == arg;
        }
    }
}
