/*
 * Fills a master equipment view model from its master data and builds the text for its stats.
 * Names and values come as two parallel strings with one line per stat: fixed stats first in the
 * main-stat colour, then randomized stats in the sub-stat colour. So line n of the names matches
 * line n of the values.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;

using uFrame.IOC;
public partial class MasterEquipController : MasterEquipControllerBase {
    public override void LoadMasterEquip(MasterEquipViewModel viewModel)
    {
        base.LoadMasterEquip(viewModel);
        MasterEquip master = viewModel.MasterEquip;
        if (master != null)
        {
            viewModel.Icon = master.IconId;
            viewModel.Name = master.Name;
            viewModel.Type = master.Type;
            viewModel.Rarity = master.Rarity;
            viewModel.Description = master.Description;
            // The collected flag comes from EquipService by master Id, not from the master record.
            viewModel.IsCollected = Service<EquipService>.Instance.IsCollected(master.Id);

            viewModel.StatNames = GetStatNames(master);
            viewModel.StatValues = GetStatValues(master);
        }
    }

    public override void SelectMasterEquip(MasterEquipViewModel viewModel)
    {
        base.SelectMasterEquip(viewModel);
        if (viewModel.MasterEquip != null)
        {
            // Selecting only logs the master Id.
            UnityEngine.Debug.LogWarning("MasterId: " + viewModel.MasterEquip.Id);
        }
    }

    /// <summary>
    /// Each stat adds its line followed by "\n", so the result ends with a newline, and it is empty
    /// when there are no stats.
    /// </summary>
    static public string GetStatNames(MasterEquip userEquip)
    {
        string result = string.Empty;
        List<MasterStat> listStat = userEquip.FixedStats;
        for (int j = 0; j < listStat.Count; j++)
        {
            MasterStat each = listStat[j];
            result += FormatStat(each.StatType, userEquip.Type, true) + "\n";
        }

        listStat = userEquip.RandomizedStats;
        for (int j = 0; j < listStat.Count; j++)
        {
            MasterStat each = listStat[j];
            result += FormatStat(each.StatType, userEquip.Type, false) + "\n";
        }
        return result;
    }    
    
    static public string GetStatValues(MasterEquip userEquip)
    {
        string result = string.Empty;
        List<MasterStat> listStat = userEquip.FixedStats;
        for (int j = 0; j < listStat.Count; j++)
        {
            MasterStat each = listStat[j];
            var valueType = EquipService.ValueTypeOf(each.StatType);
            // Unit stats show as "From - To". Other stats get the localized Increase text before
            // the lower bound and "%" after the upper one. For example, a non-unit stat with From
            // 5 and To 10 gives that text plus "5 - 10%", wrapped in the colour format.
            if (valueType == StatValueType.Unit)
            {
                result += FormatStatValue(each.From, each.To, true) + "\n";
            }
            else
            {
                result += FormatStatValue(Localize.Get("Increase") + each.From, each.To + "%", true) + "\n";
            }
        }


        listStat = userEquip.RandomizedStats;
        for (int j = 0; j < listStat.Count; j++)
        {
            MasterStat each = listStat[j];
            var valueType = EquipService.ValueTypeOf(each.StatType);
            if (valueType == StatValueType.Unit)
            {
                result += FormatStatValue(each.From, each.To, false) + "\n";
            }
            else
            {
                result += FormatStatValue(Localize.Get("Increase") + each.From, each.To + "%", false) + "\n";
            }
        }
        return result;
    }

    static public string FormatStat(StatType stat, EquipType equipType, bool isFix)
    {
        string statName = GetStatName(stat, equipType);
        if (isFix)
        {
            // The localized colour string is used as a format template with the text as {0}.
            statName = string.Format(Localize.Get("ColorMainStat"), statName);
        }
        else
        {
            statName = string.Format(Localize.Get("ColorSubStat"), statName);
        }
        return statName;
    }

    static public string FormatStatValue(object from, object to, bool isMainStat)
    {
        string valueRange;
        if (isMainStat)
        {
            // The range text is built with string concatenation, so any object's ToString is used
            // for both bounds.
            valueRange = string.Format(Localize.Get("ColorMainStat"), from + " - " + to);
        }
        else
        {
            valueRange = string.Format(Localize.Get("ColorSubStat"), from + " - " + to);
        }
        return valueRange;
    }

    /// <summary>
    /// PhysicAtk is named with the MAtk key on magic weapons and PAtk everywhere else. Every other
    /// stat is looked up by its enum name.
    /// </summary>
    static public string GetStatName(StatType stat, EquipType equipType)
    {
        if (stat == StatType.PhysicAtk)
        {
            if (equipType == EquipType.MWeapon)
            {
                return Localize.Get("MAtk");
            }
            else
            {
                return Localize.Get("PAtk");
            }
        }
        else
        {
            return Localize.Get(stat.ToString());
        }
    }
}
