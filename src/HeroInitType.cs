/// <summary>
/// Whether a unit is set up as a hero or an enemy.
/// </summary>
public enum HeroInitType
{
    Hero,
    Enemy
}
