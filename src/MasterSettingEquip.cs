/*
 * Equipment upgrade tables: gold costs for rank-up and level-up, experience received per level-up,
 * and stat gains split into weapon and armor. The constructor creates all five lists empty, so
 * readers get an empty list rather than null unless this class replaces it.
 */
using System.Collections.Generic;

public class MasterSettingEquip : MasterModel {
    public MasterSettingEquip()
    {
        RankUpGoldConsumes = new List<EquipUpgradeGoldConsume>();
        LevelUpGoldConsumes = new List<EquipUpgradeGoldConsume>();
        LevelUpExpReceives = new List<EquipLevelUpExpReceive>();
        LevelUpWeaponStatReceives = new List<EquipLevelUpStatReceive>();
        LevelUpArmorStatReceives = new List<EquipLevelUpStatReceive>();
    }
    public List<EquipUpgradeGoldConsume> RankUpGoldConsumes { get; private set; }
    public List<EquipUpgradeGoldConsume> LevelUpGoldConsumes { get; private set; }
    public List<EquipLevelUpExpReceive> LevelUpExpReceives { get; private set; }
    public List<EquipLevelUpStatReceive> LevelUpWeaponStatReceives { get; private set; }
    public List<EquipLevelUpStatReceive> LevelUpArmorStatReceives { get; private set; }
}
