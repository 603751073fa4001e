/// <summary>
/// The player's equips of one category: marks the one chosen, shows one rarity or all, and empties
/// the box. The view sorts the rows itself.
/// </summary>
public class EquipCategoryUserBoxController : EquipCategoryUserBoxControllerBase
{
    public override void SelectUserEquipInCategory(EquipCategoryUserBoxViewModel viewModel, EquipInHeroViewModel arg)
    {
        base.SelectUserEquipInCategory(viewModel, arg);
        foreach (EquipInHeroViewModel equip in viewModel.Equips)
        {
            equip.IsSelect = equip == arg;
        }
    }

    /// <summary>
    /// RarityType.Zero shows every equip; any other rarity only the equips of that rarity.
    /// </summary>
    public override void ChangeFilterUserEquip(EquipCategoryUserBoxViewModel viewModel, RarityType arg)
    {
        base.ChangeFilterUserEquip(viewModel, arg);
        foreach (EquipInHeroViewModel equip in viewModel.Equips)
        {
            equip.Visible = arg == RarityType.Zero || (equip.UserEquip != null && equip.UserEquip.Master.Rarity == arg);
        }
    }

    public override void ClearUserEquipBox(EquipCategoryUserBoxViewModel viewModel)
    {
        base.ClearUserEquipBox(viewModel);
        viewModel.Equips.Clear();
    }
}
