/// <summary>
/// Where an effect is anchored on a character.
/// </summary>
public enum EffectPivotType
{
    Bottom, Hit, Top
}
