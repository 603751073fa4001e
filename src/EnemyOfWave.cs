/*
 * Enemy placed in a wave slot, filled from a key/value dictionary through ParseDict.
 */
using System.Collections.Generic;

public class EnemyOfWave : BaseModel
{
    public int SlotIndex { get; private set; }

    public bool IsBoss { get; set; }

    public long EnemyId { get; private set; }

    public RarityType Rarity { get; private set; }

    public int Level { get; private set; }

    public float Scale { get; private set; }

    public bool CutIn { get; private set; }

    public long CutInTemplate { get; private set; }

    /// <summary>
    /// Reads each property from its same-named key; EnemyId and Scale pass an explicit zero
    /// default, the other reads use the Parser overloads without one.
    /// </summary>
    public override void ParseDict(Dictionary<string, object> dict)
    {
        SlotIndex = Parser.GetInt(dict, "SlotIndex");
        IsBoss = Parser.GetBool(dict, "IsBoss");
        EnemyId = Parser.GetLong(dict, "EnemyId", 0);
        Rarity = Parser.GetEnum<RarityType>(dict, "Rarity");
        Level = Parser.GetInt(dict, "Level");
        Scale = Parser.GetFloat(dict, "Scale", 0.0f);
        CutIn = Parser.GetBool(dict, "CutIn");
        CutInTemplate = Parser.GetLong(dict, "CutInTemplate");
    }
}
