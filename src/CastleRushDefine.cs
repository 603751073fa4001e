/// <summary>
/// Castle Rush difficulty and rank enums, plus an event name string constant.
/// </summary>
public enum CastleRushDifficulty
{
    Easy,
    Normal
}

public static class CastleRushEventDefine
{
    public const string UpdateDifficulty = "UpdateDifficulty";
}

public enum CastleRushRank
{
    S,
    A,
    B,
    C,
    D,
    F
}
