/*
 * Rank-up screen logic. Both overrides look up master settings for the rarity returned by Next()
 * on the base equip's rarity, and return 0 when no base equip is set.
 */
using System;
using System.Linq;

public class EquipRankUpViewModel : EquipRankUpViewModelBase
{
    public Action CallbackYes;
    public Action CallbackNo;
    public EquipRankUpViewModel(string id) : base(id)
    {

    }

    /// <summary>
    /// Only the first package for that rarity and the equip's Type is used, and its Rate values are
    /// summed. No package gives 0.
    /// </summary>
    public override float ComputeSuccessRate()
    {
        if (BaseEquip != null && BaseEquip.UserEquip != null)
        {
            var package = Service<MasterSettingService>.Instance.GetAllRankUpPackages(BaseEquip.UserEquip.Master.Rarity.Next(),
                BaseEquip.UserEquip.Master.Type).FirstOrDefault();
            if (package == null)
                return 0;
            return package.Equips.Sum(x => x.Rate);
        }
        return 0;
    }

    public override int ComputeRequireGold()
    {
        if (BaseEquip != null && BaseEquip.UserEquip != null)
        {
            return Service<MasterSettingService>.Instance.GetEquipRankUpGold(BaseEquip.UserEquip.Master.Rarity.Next());
        }
        return 0;
    }
}
