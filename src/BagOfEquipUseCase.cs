/// <summary>
/// What an equip bag is opened for: equipping a hero, strengthening, picking level up materials or
/// selling. The bag, its entries and the hero equip panels follow it.
/// </summary>
public enum BagOfEquipUseCase
{
    EquippedHero,
    Strengthen,
    LevelUpMaterial,
    Sell
}
