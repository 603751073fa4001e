/*
 * Builds filter presets, a new instance per call. All sets both lock and both use flags,
 * GameDefine's level limits, rarities One through Six, an empty ignore list and three equipment
 * types. None clears the lock flags, sets all four bounds to -1 and leaves the type list empty.
 */
using System.Collections.Generic;

public class EquipSelectCondition : EquipSelectConditionBase
{
    public static EquipSelectCondition All()
    {
        var condition = new EquipSelectCondition
        {
            InLock = true,
            NotInLock = true,
            MinLevel = GameDefine.MIN_EQUIP_LEVEL,
            MaxLevel = GameDefine.MAX_EQUIP_LEVEL,
            MinRarity = (int) RarityType.One,
            MaxRarity = (int) RarityType.Six,
            IgnoreIds = new List<string>(),
            InUse = true,
            NotInUse = true,
            Types = new List<EquipType> {EquipType.Armor, EquipType.MWeapon, EquipType.PWeapon}
        };
        return condition;
    }

    public static EquipSelectCondition None()
    {
        var condition = new EquipSelectCondition
        {
            InLock = false,
            NotInLock = false,
            MinLevel = -1,
            MaxLevel = -1,
            MinRarity = -1,
            MaxRarity = -1,
            IgnoreIds = new List<string>(),
            InUse = true,
            NotInUse = true,
            Types = new List<EquipType>{}
        };
        return condition;
    }
}
