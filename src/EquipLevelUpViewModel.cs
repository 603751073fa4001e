/*
 * Level-up screen logic. ResetData unselects every equip in the material bag and empties the
 * chosen material list. The two Compute overrides supply the values behind the base class's
 * computed RequireGold and NextTotalExp properties.
 */
using System;

public class EquipLevelUpViewModel : EquipLevelUpViewModelBase
{
    public IDisposable ReloadDisposable;
    public EquipLevelUpViewModel(string id) : base(id)
    {

    }

    /// <summary>
    /// 创建时执行
    /// </summary>
    public void ResetData()
    {
        // A missing bag is skipped, but the material list below is still cleared.
        if (MaterialBag != null)
        {
            foreach (var e in MaterialBag.Equips)
            {
                if (e.IsSelect)
                {
                    e.IsSelect = false;
                }
            }
        }
        Utilities.ClearListViewModel(MaterialEquips);
    }

    /// <summary>
    /// Adds current Exp, Level × 100 and each material's gain from master settings, then caps the
    /// sum at GameDefine.MAX_EQUIP_EXP. For example, Exp 30 at Level 2 with no materials gives 230.
    /// Returns 0 when there is no base equip.
    /// </summary>
    public override int ComputeNextTotalExp()
    {
        if (BaseEquip == null || BaseEquip.UserEquip == null)
            return 0;

        //总经验 = 当前经验 + 当前等级 * 100 + 剩余的材料提供的经验
        int value = BaseEquip.UserEquip.Exp + BaseEquip.UserEquip.Level * 100;
        foreach (var e in MaterialEquips)
        {
            value += Service<MasterSettingService>.Instance.GetEquipLevelUpGainExp(
                BaseEquip.UserEquip.Master.Rarity, e.UserEquip.Master.Rarity);
        }
        if (value > GameDefine.MAX_EQUIP_EXP)
        {
            value = GameDefine.MAX_EQUIP_EXP;
        }
        return value;
    }

    public override int ComputeRequireGold()
    {
        if (BaseEquip == null || BaseEquip.UserEquip == null)
            return 0;
        // Cost grows linearly with material count: three materials cost three times
        // GetEquipLevelUpGold for the base rarity, and an empty list costs 0.
        return MaterialEquips.Count * Service<MasterSettingService>.Instance.GetEquipLevelUpGold(BaseEquip.UserEquip.Master.Rarity);
    }
}
