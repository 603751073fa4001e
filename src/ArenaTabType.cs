/// <summary>
/// Names the arena's two tabs; default(ArenaTabType) is Pool, the first member.
/// </summary>
public enum ArenaTabType
{
    Pool,
    Rank
}
