/// <summary>
/// Master data for HeroExpandConfig
///000000 1    char*    yellow,purple,pep,mint
///00000C 2    INT32    physic_rainbow_level
///000010 3    INT32    magic_rainbow_level
///000014 4    INT32    defence_rainbow_level
///000018 5    INT32    support_rainbow_level
///00001C 6    INT32    gold
/// </summary>
public class HeroExpandConfig : BaseModel
{
    /// <summary>
    /// Only the physic rainbow level column maps to Rainbow; the magic, defence and support columns
    /// have no property.
    /// </summary>
    public HeroExpandConfig() { }

    /// <summary>
    /// Hero Rarity
    /// 000000 1    char*    yellow,purple,pep,mint
    /// </summary>
    public RarityType Rarity { get; set; }

    /// <summary>
    /// Rainbow Exp
    /// 00000C 2    INT32    physic_rainbow_level
    /// </summary>
    public int Rainbow { get; set; }

    /// <summary>
    /// Gold Cost
    /// 00001C 6    INT32    gold
    /// </summary>
    public int Gold { get; set; }

    /// <summary>
    /// Expand cost multiply
    /// </summary>
    /// <param name="factor"></param>
    /// <returns></returns>
    public HeroExpandConfig MultiFactor(float factor)
    {
        // Truncates toward zero; Gold 150 with factor 1.5 gives 225, and Gold 3 with factor 0.5
        // gives 1. Rarity is not copied and stays at its default.
        return new HeroExpandConfig
        {
            Rainbow = (int)(this.Rainbow * factor),
            Gold = (int)(this.Gold * factor),
        };
    }
}
