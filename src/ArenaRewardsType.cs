/// <summary>
/// Which arena rewards the rewards popup lists: those of the grades, reached by points, or those
/// of the ranking at the end of a session.
/// </summary>
public enum ArenaRewardsType
{
    Grade,
    Ranking
}
