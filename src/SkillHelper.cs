/// <summary>
/// Turns a stat selector into an int read from a hero's HeroStatsInfo or from the skill the hero is
/// about to cast. A percent stat value is scaled by a dependent value using integer division, so 15
/// percent of 250 gives 3750 / 100 = 37; a flat value is returned unchanged. For StatType, physical
/// and magic attack give -1 when the hero's subtype does not match, Damage and Cooldown give 0 when
/// there is no skill to cast, and rates lose their fraction in the cast to int. The state-effect
/// overload reads stats with no subtype check, and both overloads return 0 for any unmatched type.
/// </summary>
public static class SkillHelper
{
    public static int GetStatValue(StatValueType statValueType, int statValue, int dependValue)
    {
        if (statValueType == StatValueType.Percent)
            return (statValue * dependValue) / 100;

        return statValue;
    }

    public static int GetStatValue(LeaderBattleViewModel hero, StatType statType)
    {
        switch (statType)
        {
            case StatType.MaxHP:
                return hero.HeroStatsInfo.Hp;
            case StatType.CurrentHP:
                return (int)hero.CurrentHP;
            case StatType.Def:
                return hero.HeroStatsInfo.Def;
            case StatType.PhysicAtk:
                if (hero.GetSubType() == HeroSubType.Physic)
                    return hero.HeroStatsInfo.Patk;
                else
                    return -1;
            case StatType.MagicAtk:
                if (hero.GetSubType() == HeroSubType.Magic)
                    return hero.HeroStatsInfo.Matk;
                else
                    return -1;
            case StatType.Atk:
                return hero.GetDamage();
            case StatType.Speed:
                return hero.HeroStatsInfo.Spd;


            case StatType.CriticalRate:
                return (int)hero.HeroStatsInfo.CritPercent;
            
            case StatType.CounterRate:
                return (int)hero.HeroStatsInfo.CounterPercent;

            case StatType.LethalRate:
                return (int)hero.HeroStatsInfo.LethalPercent;

            case StatType.BlockRate:
                return (int)hero.HeroStatsInfo.BlockPercent;

            case StatType.Damage:
                return hero.SkillWillCast != null ? hero.SkillWillCast.TotalRealDamage : 0;

            case StatType.CriticalDamage:
                return hero.HeroStatsInfo.Patk;

            case StatType.CounterDamage:
                return hero.HeroStatsInfo.Patk;

            case StatType.LethalDamage:
                return hero.HeroStatsInfo.Patk;

            case StatType.Cooldown:
                return hero.SkillWillCast != null ? (int)hero.SkillWillCast.MaxCD : 0;

            default:
                return 0;
        }
    }

    public static int GetStatValue(LeaderBattleViewModel hero, StateEffectParameterType statType)
    {
        switch (statType)
        {
            case StateEffectParameterType.PhysicAtk:
                return hero.HeroStatsInfo.Patk;

            case StateEffectParameterType.MagicAtk:
                return hero.HeroStatsInfo.Matk;

            case StateEffectParameterType.Atk:
                return hero.HeroStatsInfo.Patk;

            case StateEffectParameterType.Def:
                return hero.HeroStatsInfo.Def;


            case StateEffectParameterType.Spd:
                return hero.HeroStatsInfo.Spd;


            case StateEffectParameterType.CriticalRate:
                return (int)hero.HeroStatsInfo.CritPercent;

            case StateEffectParameterType.CounterRate:
                return (int)hero.HeroStatsInfo.CounterPercent;

            case StateEffectParameterType.LethalRate:
                return (int)hero.HeroStatsInfo.LethalPercent;

            case StateEffectParameterType.BlockRate:
                return (int)hero.HeroStatsInfo.BlockPercent;

            case StateEffectParameterType.CurrentHP:
                return hero.HeroStatsInfo.Hp;

            default:
                return 0;
        }
    }
}
