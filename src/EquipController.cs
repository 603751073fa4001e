/// <summary>
/// Fills an equip entry from the player's equip it holds, marks it selected or not, and shows how
/// it compares with another equip.
/// </summary>
public class EquipController : EquipControllerBase
{
    /// <summary>
    /// Without an equip the entry keeps what it showed.
    /// </summary>
    public override void LoadEquip(EquipViewModel viewModel)
    {
        base.LoadEquip(viewModel);
        UserEquip userEquip = viewModel.UserEquip;
        if (userEquip == null || userEquip.Master == null)
        {
            return;
        }
        MasterEquip master = userEquip.Master;
        viewModel.Name = master.Name;
        viewModel.Icon = master.IconId;
        viewModel.Type = master.Type;
        viewModel.Rarity = master.Rarity;
        viewModel.Level = userEquip.Level;
        viewModel.Exp = userEquip.Exp;
        viewModel.Price = userEquip.Price.ToString();
        viewModel.StatNames = GetStatNames(userEquip);
        viewModel.StatValues = GetStatValues(userEquip);
        viewModel.ExecuteLoadCompareEquip();
    }

    /// <summary>
    /// One line per stat of this equip, in the order of StatNames: how much it gains (+) or loses
    /// (-) against the equip to compare with. Without one the text is empty.
    /// </summary>
    public override void LoadCompareEquip(EquipViewModel viewModel)
    {
        base.LoadCompareEquip(viewModel);
        UserEquip userEquip = viewModel.UserEquip;
        UserEquip other = viewModel.EquipToCompare;
        if (userEquip == null || other == null)
        {
            viewModel.CompareValues = string.Empty;
            return;
        }
        string result = string.Empty;
        foreach (EquipStat stat in userEquip.Stats)
        {
            int diff = stat.ValueInt - (int)other.GetStatValue(stat.StatType);
            string text = (diff >= 0 ? "+" : string.Empty) + diff;
            if (EquipService.ValueTypeOf(stat.StatType) == StatValueType.Percent)
            {
                text += "%";
            }
            result += text + "\n";
        }
        viewModel.CompareValues = result;
    }

    public override void SelectEquip(EquipViewModel viewModel)
    {
        base.SelectEquip(viewModel);
        viewModel.IsSelect = true;
    }

    public override void DeSelectEquip(EquipViewModel viewModel)
    {
        base.DeSelectEquip(viewModel);
        viewModel.IsSelect = false;
    }

    /// <summary>
    /// Names of the equip's stats, one a line, coloured as main (fixed) or sub stats.
    /// </summary>
    public static string GetStatNames(UserEquip userEquip)
    {
        string result = string.Empty;
        foreach (EquipStat stat in userEquip.Stats)
        {
            result += MasterEquipController.FormatStat(stat.StatType, userEquip.Master.Type, stat.IsFixed) + "\n";
        }
        return result;
    }

    /// <summary>
    /// Values of the equip's stats in the order of GetStatNames; percentages read as the localized
    /// "Increase" and the value with a %.
    /// </summary>
    public static string GetStatValues(UserEquip userEquip)
    {
        string result = string.Empty;
        foreach (EquipStat stat in userEquip.Stats)
        {
            result += FormatStatValue(stat.StatType, stat.ValueInt, stat.IsFixed) + "\n";
        }
        return result;
    }

    /// <summary>
    /// Names of the master equip's fixed stats, one a line.
    /// </summary>
    public static string GetFixedStatNames(MasterEquip masterEquip)
    {
        string result = string.Empty;
        foreach (MasterStat stat in masterEquip.FixedStats)
        {
            result += MasterEquipController.FormatStat(stat.StatType, masterEquip.Type, true) + "\n";
        }
        return result;
    }

    /// <summary>
    /// Value ranges of the master equip's fixed stats, in the order of GetFixedStatNames.
    /// </summary>
    public static string GetFixedStatValues(MasterEquip masterEquip)
    {
        string result = string.Empty;
        foreach (MasterStat stat in masterEquip.FixedStats)
        {
            if (EquipService.ValueTypeOf(stat.StatType) == StatValueType.Unit)
            {
                result += MasterEquipController.FormatStatValue(stat.From, stat.To, true) + "\n";
            }
            else
            {
                result += MasterEquipController.FormatStatValue(Localize.Get("Increase") + stat.From, stat.To + "%", true) + "\n";
            }
        }
        return result;
    }

    private static string FormatStatValue(StatType statType, int value, bool isMainStat)
    {
        string text = EquipService.ValueTypeOf(statType) == StatValueType.Unit
            ? value.ToString()
            : Localize.Get("Increase") + value + "%";
        return string.Format(Localize.Get(isMainStat ? "ColorMainStat" : "ColorSubStat"), text);
    }
}
