/// <summary>
/// Master Hero Exp List feceive master class
/// </summary>
public class HeroLevelExpReceivce : BaseModel
{
    /// <summary>
    /// Exp range per rarity, from InitExp up to MaxExp.
    /// </summary>
    public HeroLevelExpReceivce() { }
    /// <summary>
    /// Rarity
    /// </summary>
    public RarityType Rarity { get; private set; }

    /// <summary>
    /// Initial receive Exp
    /// </summary>
    public int InitExp { get; private set; }

    /// <summary>
    /// Max Exp
    /// </summary>
    public int MaxExp { get; private set; }

    
}
