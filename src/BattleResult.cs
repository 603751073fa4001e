/// <summary>
/// A battle's outcome; any state but win or lose counts as Draw.
/// </summary>
public enum BattleResult
{
    Win,
    Lose,
    Draw
}
