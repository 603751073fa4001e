using System.Linq;
using UniRx;

/// <summary>
/// Fills the equip bag with the player's equips, shows those its condition lets through, and keeps
/// the selection and the equip to compare with.
/// </summary>
public class BagOfEquipController : BagOfEquipControllerBase
{
    /// <summary>
    /// Every equip of the player gets an entry, in the bag's sort order; those the condition keeps
    /// out are hidden. A tap on an entry reaches the bag as SelectEquipInBag or DeSelectEquipInBag.
    /// </summary>
    public override void LoadEquipBag(BagOfEquipViewModel viewModel)
    {
        base.LoadEquipBag(viewModel);
        viewModel.Equips.Clear();
        foreach (UserEquip userEquip in Service<EquipService>.Instance.GetAllUserEquipsByOrder(viewModel.SortDirection))
        {
            EquipViewModel equip = this.CreateViewModel<EquipViewModel>();
            equip.UserEquip = userEquip;
            equip.UseCase = viewModel.UseCase;
            equip.Visible = CheckFilterCondition(userEquip, viewModel.SelectCondition);
            equip.SelectEquip.Subscribe(command => viewModel.ExecuteSelectEquipInBag(equip));
            equip.DeSelectEquip.Subscribe(command => viewModel.ExecuteDeSelectEquipInBag(equip));
            equip.ExecuteLoadEquip();
            viewModel.Equips.Add(equip);
        }
    }

    public override void RunFilterCondition(BagOfEquipViewModel viewModel)
    {
        base.RunFilterCondition(viewModel);
        foreach (EquipViewModel equip in viewModel.Equips)
        {
            equip.Visible = CheckFilterCondition(equip.UserEquip, viewModel.SelectCondition);
        }
    }

    /// <summary>
    /// With OverrideSelect the new choice replaces the one before it.
    /// </summary>
    public override void SelectEquipInBag(BagOfEquipViewModel viewModel, EquipViewModel arg)
    {
        base.SelectEquipInBag(viewModel, arg);
        if (viewModel.OverrideSelect)
        {
            foreach (EquipViewModel equip in viewModel.Equips.Where(x => x != arg && x.IsSelect).ToList())
            {
                equip.IsSelect = false;
            }
        }
        arg.IsSelect = true;
    }

    public override void DeSelectEquipInBag(BagOfEquipViewModel viewModel, EquipViewModel arg)
    {
        base.DeSelectEquipInBag(viewModel, arg);
        arg.IsSelect = false;
    }

    /// <summary>
    /// Taps the first entry shown; an empty bag selects nothing.
    /// </summary>
    public override void SelectFirstEquipInBag(BagOfEquipViewModel viewModel)
    {
        base.SelectFirstEquipInBag(viewModel);
        EquipViewModel first = viewModel.Equips.FirstOrDefault(x => x.Visible);
        if (first != null)
        {
            first.ExecuteSelectEquip();
        }
    }

    /// <summary>
    /// Every entry compares itself with the given equip; null clears the comparison.
    /// </summary>
    public override void SetEquipToCompare(BagOfEquipViewModel viewModel, UserEquip arg)
    {
        base.SetEquipToCompare(viewModel, arg);
        foreach (EquipViewModel equip in viewModel.Equips)
        {
            equip.EquipToCompare = arg;
            equip.ExecuteLoadCompareEquip();
        }
    }

    /// <summary>
    /// Whether the condition lets the equip through: its lock and use state must be among those
    /// allowed, its rarity and level within the bounds, its type among the types, and its id not
    /// ignored. A missing condition lets everything through.
    /// </summary>
    public static bool CheckFilterCondition(UserEquip userEquip, EquipSelectCondition condition)
    {
        if (condition == null)
        {
            return true;
        }
        if (userEquip.IsLock ? !condition.InLock : !condition.NotInLock)
        {
            return false;
        }
        if (userEquip.IsUsed ? !condition.InUse : !condition.NotInUse)
        {
            return false;
        }
        int rarity = (int)userEquip.Master.Rarity;
        if (rarity < condition.MinRarity || rarity > condition.MaxRarity)
        {
            return false;
        }
        if (userEquip.Level < condition.MinLevel || userEquip.Level > condition.MaxLevel)
        {
            return false;
        }
        if (condition.Types != null && !condition.Types.Contains(userEquip.Master.Type))
        {
            return false;
        }
        if (condition.IgnoreIds != null && condition.IgnoreIds.Contains(userEquip.Id.ToString()))
        {
            return false;
        }
        return true;
    }
}
