/// <summary>
/// Rush difficulty with start, end and number values.
/// </summary>
public class RushDifficultyArgument : BaseModel
{
    public CastleRushDifficulty Difficulty { get; set; }

    public long Start { get; set; }

    public long End { get; set; }

    public long Number { get; set; }
}
