/// <summary>
/// Names the kind of change made to a stack of heroes.
/// </summary>
public enum ChangeStackHeroesType
{
    ChangeHero,
    ChangeIndex,
    Init
}
