/// <summary>
/// Equipment kind, stat effect, lock state and slot enums.
/// </summary>
public enum EquipType
{
    MWeapon,
    PWeapon,
    Armor
}

public enum EquipEffectType
{
    PAtk,
    MAtk,
    HP,
    Def,
    CritRate,
    LethalRate,
    BlockRate,
    CounterRate
}

public enum EquipInHeroType
{
    Lock,
    UnLock,
    Equipped
}

public enum EquipSlotType
{
    Unknown,
    Weapon,
    Armor,
    Jewel
}
