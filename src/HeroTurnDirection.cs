/// <summary>
/// Facing direction, with LeftToRight as zero.
/// </summary>
public enum HeroTurnDirection
{
    LeftToRight = 0,
    RightToLeft = 1
}
