/// <summary>
/// Which attack stat of the caster an attack action is computed from.
/// </summary>
public enum AttackParameterType
{
    PhysicAtk,
    MagicAtk
}
