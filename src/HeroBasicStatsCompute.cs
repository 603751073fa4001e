/*
 * Holds a hero's combat stats as a mutable object, with whole-number core stats and float
 * percentage stats, and supports zeroing, percentage scaling and accumulation. The * operator
 * scales each stat by percent/100 and the + operator adds another instance's stats, and both write
 * into their left operand and return that same object rather than a new one. A caller who wants to
 * keep a base set of stats intact therefore has to work on a separate instance before scaling or
 * adding. DefaultDef is the one property that Reset, * and + all leave untouched.
 */
using UnityEngine;

/// <summary>
/// As a class, every variable holding an instance refers to the same object, so changes made by
/// Reset or the operators are seen through all references.
/// </summary>
public class HeroBasicStatsCompute
{
    public int          Hp                                          { get; set; }
    public int          Patk                                        { get; set; }
    public int          Matk                                        { get; set; }
    public int          Def                                         { get; set; }
    public int          Spd                                         { get; set; }
    /// <summary>
    /// Percentage stats are floats, so scaling keeps fractions, unlike the int stats, which are
    /// truncated.
    /// </summary>
    public float        CounterPercent                              { get; set; }
    public float        CritPercent                                 { get; set; }
    public float        LethalPercent                               { get; set; }
    public float        BlockPercent                                { get; set; }
    public float        MissPercent                                 { get; set; }
    public float        SpeedAttackPercent                          { get; set; }
    public float        LifeStealPercent                            { get; set; }
    public int          DefaultDef                                  { get; set; }
    public float        PercentReduceMagicDamageIncomming           { get; set; }
    public float        PercentReducePhysicDamageIncomming          { get; set; }
    public float        PercentReduceMagicDamageAOEIncomming        { get; set; }
    public float        PercentReducePhysicDamageAOEIncomming       { get; set; }
    public float        PercentReduceMagicDamageSingleIncomming     { get; set; }
    public float        PercentReducePhysicDamageSingleIncomming    { get; set; }
    public float        BonusDamagePercent                          { get; set; }
    public float        BonusBlockDamagePercent                     { get; set; }
    /// <summary>
    /// DefIncrease and DefDecrease are ints and are scaled and summed the same way as Hp, with the
    /// same truncation.
    /// </summary>
    public int          DefIncrease                                 { get; set; }
    public int          DefDecrease                                 { get; set; }
    public float        ModifyHealHPPercent                         { get; set; }
    public float        ModifyCriticalPercent                       { get; set; }
    public float        ModifyLethalPercent                         { get; set; }
    
    /// <summary>
    /// Leaves every property at its default of zero, so a new instance matches one that has had
    /// Reset called, apart from DefaultDef, which Reset keeps.
    /// </summary>
    public HeroBasicStatsCompute()
    {
    }

    /// <summary>
    /// Zeroes 25 of the 26 properties in place; since + adds onto whatever this object already
    /// holds, calling Reset first is what makes an accumulation start from zero.
    /// </summary>
    public void Reset()
    {
        Hp                                      = 0;
        Patk                                    = 0;
        Matk                                    = 0;
        Def                                     = 0;
        Spd                                     = 0;
        CounterPercent                          = 0;
        CritPercent                             = 0;
        LethalPercent                           = 0;
        BlockPercent                            = 0;
        MissPercent                             = 0;
        SpeedAttackPercent                      = 0;
        LifeStealPercent                        = 0;
        PercentReduceMagicDamageIncomming       = 0;
        PercentReducePhysicDamageIncomming      = 0;
        PercentReduceMagicDamageAOEIncomming    = 0;
        PercentReducePhysicDamageAOEIncomming   = 0;
        PercentReduceMagicDamageSingleIncomming = 0;
        PercentReducePhysicDamageSingleIncomming= 0;
        BonusDamagePercent                      = 0;
        BonusBlockDamagePercent                 = 0;
        DefIncrease                             = 0;
        DefDecrease                             = 0;
        ModifyHealHPPercent                     = 0;
        ModifyCriticalPercent                   = 0;
        ModifyLethalPercent                     = 0;
    }

    /// <summary>
    /// Scales this object itself, not a copy: after s = h * 50, s and h are the same instance and
    /// h's stats are already halved. percent is a whole-number percentage, so 100 keeps values, 0
    /// zeroes them and 150 raises them by half.
    /// </summary>
    public static HeroBasicStatsCompute operator *(HeroBasicStatsCompute input, int percent)
    {
        // The product input.Hp * percent is computed in int before the float division, so it can
        // overflow for large values; the result is then truncated toward zero, e.g. Hp 1005 at 50
        // gives 50250 / 100f = 502.5, stored as 502, and Hp -7 at 50 gives -3.5, stored as -3.
        input.Hp                                        =   (int)(input.Hp * percent         / 100f);
        input.Patk                                      =   (int)(input.Patk * percent       / 100f);
        input.Matk                                      =   (int)(input.Matk * percent       / 100f);
        input.Def                                       =   (int)(input.Def * percent        / 100f);
        input.Spd                                       =   (int)(input.Spd * percent        / 100f);
        // Float stats are multiplied by the factor directly, e.g. CritPercent 12.5 at percent 150
        // becomes 12.5 * 1.5 = 18.75 with no rounding.
        input.CounterPercent                            *=  (percent / 100f);
        input.CritPercent                               *=  (percent / 100f);
        input.LethalPercent                             *=  (percent / 100f);
        input.BlockPercent                              *=  (percent / 100f);
        input.MissPercent                               *=  (percent / 100f);
        input.SpeedAttackPercent                        *=  (percent / 100f);
        input.LifeStealPercent                          *=  (percent / 100f);
        input.PercentReduceMagicDamageIncomming         *=  (percent / 100f);
        input.PercentReducePhysicDamageIncomming        *=  (percent / 100f);
        input.PercentReduceMagicDamageAOEIncomming      *=  (percent / 100f);
        input.PercentReducePhysicDamageAOEIncomming     *=  (percent / 100f);
        input.PercentReduceMagicDamageSingleIncomming   *=  (percent / 100f);
        input.PercentReducePhysicDamageSingleIncomming  *=  (percent / 100f);
        input.BonusDamagePercent                        *=  (percent / 100f);
        input.BonusBlockDamagePercent                   *=  (percent / 100f);
        input.DefIncrease                               =   (int)(input.DefIncrease * percent   / 100f);
        input.DefDecrease                               =   (int)(input.DefDecrease * percent   / 100f);
        input.ModifyHealHPPercent                       *=  (percent / 100f);
        input.ModifyCriticalPercent                     *=  (percent / 100f);
        input.ModifyLethalPercent                       *=  (percent / 100f);
        // Returns the same reference it received, which lets calls chain but means no unscaled
        // copy remains.
        return input;
    }

    /// <summary>
    /// Adds each of bonus's 25 stats onto current and returns current, so total = total + part
    /// accumulates into total, while a = b + c also changes b; bonus itself is only read.
    /// </summary>
    public static HeroBasicStatsCompute operator +(HeroBasicStatsCompute current, HeroBasicStatsCompute bonus)
    {
        // Int sums wrap on overflow in the default unchecked context; float sums have no bound
        // check.
        current.Hp                                      += bonus.Hp;
        current.Patk                                    += bonus.Patk;
        current.Matk                                    += bonus.Matk;
        current.Def                                     += bonus.Def;
        current.Spd                                     += bonus.Spd;
        current.CounterPercent                          += bonus.CounterPercent;
        current.CritPercent                             += bonus.CritPercent;
        current.LethalPercent                           += bonus.LethalPercent;
        current.BlockPercent                            += bonus.BlockPercent;
        current.MissPercent                             += bonus.MissPercent;
        current.SpeedAttackPercent                      += bonus.SpeedAttackPercent;
        current.LifeStealPercent                        += bonus.LifeStealPercent;
        current.PercentReduceMagicDamageIncomming       += bonus.PercentReduceMagicDamageIncomming;
        current.PercentReducePhysicDamageIncomming      += bonus.PercentReducePhysicDamageIncomming;
        current.PercentReduceMagicDamageAOEIncomming    += bonus.PercentReduceMagicDamageAOEIncomming;
        current.PercentReducePhysicDamageAOEIncomming   += bonus.PercentReducePhysicDamageAOEIncomming;
        current.PercentReduceMagicDamageSingleIncomming += bonus.PercentReduceMagicDamageSingleIncomming;
        current.PercentReducePhysicDamageSingleIncomming+= bonus.PercentReducePhysicDamageSingleIncomming;
        current.BonusDamagePercent                      += bonus.BonusDamagePercent;
        current.BonusBlockDamagePercent                 += bonus.BonusBlockDamagePercent;
        current.DefIncrease                             += bonus.DefIncrease;
        current.DefDecrease                             += bonus.DefDecrease;
        current.ModifyHealHPPercent                     += bonus.ModifyHealHPPercent;
        current.ModifyCriticalPercent                   += bonus.ModifyCriticalPercent;
        current.ModifyLethalPercent                     += bonus.ModifyLethalPercent;
        return current;
    }
}
