/*
 * Holds a set of integer battle modifiers as a plain value type and combines them field by field.
 * Reset zeroes every field in place, and the + operator returns a value whose every field is the
 * sum of the two operands' fields, so several bonus sources can be folded together by repeated
 * additions starting from a zeroed value. Any field added to the struct must also be added to both
 * Reset and +, or it will keep its old value or drop out of sums.
 */
using UnityEngine;

/// <summary>
/// Being a struct, it is copied on assignment and when passed by value;
/// default(BonusParamaterInBattle) already has every field at zero, the same state Reset produces.
/// </summary>
public struct BonusParamaterInBattle
{
    /// <summary>
    /// Every field is an int, so sums stay whole numbers; nothing in this type limits their range
    /// or rejects negative values.
    /// </summary>
    public int  BonusHPPercent;
    public int  BonusSPDPercent;
    public int  BonusPATKPercent;
    public int  BonusMATKPercent;
    public int  BonusDEFPercent;
    public int  BonusDamagePercent;
    public int  BonusCounterPercent;
    public int  BonusCritPercent;
    public int  BonusLethalPercent;
    public int  BonusBlockPercent;
    public int  BonusSpeedAttackPercent;
    public int  BonusMissPercent;
    public int  PercentReducePhysicDamageIncomming;
    public int  PercentReduceMagicDamageIncomming;
    public int  PercentReducePhysicDamageSingleIncomming;
    public int  PercentReduceMagicDamageSingleIncomming;
    public int  PercentReducePhysicDamageAOEIncomming;
    public int  PercentReduceMagicDamageAOEIncomming;
    public int  BonusBlockDamagePercent;
    public int  BonusHP;
    public int  BonusSPD;
    public int  BonusPATK;
    public int  BonusMATK;
    public int  BonusDEF;
    public int  BonusModifyHealHPPercent;
    public int  BonusReflectDamagePercent;
    public int  BonusModifyCriticalPercent;
    public int  BonusModifyLethalPercent;
    
    /// <summary>
    /// Zeroes all 28 fields of this instance; because it mutates the struct, calling it on a copy,
    /// such as a value read from a property or taken from a collection, leaves the stored value
    /// unchanged.
    /// </summary>
    public void Reset()
    {
        BonusHPPercent                          = 0;
        BonusSPDPercent                         = 0;
        BonusPATKPercent                        = 0;
        BonusMATKPercent                        = 0;
        BonusDEFPercent                         = 0;
            
        BonusDamagePercent                      = 0;
        BonusCounterPercent                     = 0;
        BonusCritPercent                        = 0;
        BonusLethalPercent                      = 0;
        BonusBlockPercent                       = 0;
        // BonusMissPercent and BonusSpeedAttackPercent are listed here in the opposite order from
        // their declarations; each assignment is independent, so the order has no effect.
        BonusMissPercent                        = 0;
        BonusSpeedAttackPercent                 = 0;
        PercentReducePhysicDamageIncomming      = 0;
        PercentReduceMagicDamageIncomming       = 0;
        PercentReducePhysicDamageSingleIncomming= 0;
        PercentReduceMagicDamageSingleIncomming = 0;
        PercentReducePhysicDamageAOEIncomming   = 0;
        PercentReduceMagicDamageAOEIncomming    = 0;
        BonusBlockDamagePercent                 = 0;
        BonusHP                                 = 0;
        BonusSPD                                = 0;
        BonusPATK                               = 0;
        BonusMATK                               = 0;
        BonusDEF                                = 0;
        BonusModifyHealHPPercent                = 0;
        BonusReflectDamagePercent               = 0;
        BonusModifyCriticalPercent              = 0;
        BonusModifyLethalPercent                = 0;
    }
    /// <summary>
    /// Both operands arrive as copies, so writing into current changes neither caller's value; for
    /// example BonusHP 100 plus BonusHP 50 returns a value with BonusHP 150 while both inputs still
    /// hold 100 and 50.
    /// </summary>
    public static BonusParamaterInBattle operator + (BonusParamaterInBattle current, BonusParamaterInBattle bonus)
    {
        // Plain int additions: in the default unchecked context a sum past int.MaxValue wraps to a
        // negative number rather than throwing.
        current.BonusHPPercent                          += bonus.BonusHPPercent;
        current.BonusSPDPercent                         += bonus.BonusSPDPercent;
        current.BonusPATKPercent                        += bonus.BonusPATKPercent;
        current.BonusMATKPercent                        += bonus.BonusMATKPercent;
        current.BonusDEFPercent                         += bonus.BonusDEFPercent;

        current.BonusDamagePercent                      += bonus.BonusDamagePercent;
        current.BonusCounterPercent                     += bonus.BonusCounterPercent;
        current.BonusCritPercent                        += bonus.BonusCritPercent;
        current.BonusLethalPercent                      += bonus.BonusLethalPercent;
        current.BonusBlockPercent                       += bonus.BonusBlockPercent;
        current.BonusMissPercent                        += bonus.BonusMissPercent;
        current.BonusSpeedAttackPercent                 += bonus.BonusSpeedAttackPercent;
        current.PercentReducePhysicDamageIncomming      += bonus.PercentReducePhysicDamageIncomming;
        current.PercentReduceMagicDamageIncomming       += bonus.PercentReduceMagicDamageIncomming;
        current.PercentReducePhysicDamageSingleIncomming+= bonus.PercentReducePhysicDamageSingleIncomming;
        current.PercentReduceMagicDamageSingleIncomming += bonus.PercentReduceMagicDamageSingleIncomming;
        current.PercentReducePhysicDamageAOEIncomming   += bonus.PercentReducePhysicDamageAOEIncomming;
        current.PercentReduceMagicDamageAOEIncomming    += bonus.PercentReduceMagicDamageAOEIncomming;
        current.BonusBlockDamagePercent                 += bonus.BonusBlockDamagePercent;
        current.BonusHP                                 += bonus.BonusHP;
        current.BonusSPD                                += bonus.BonusSPD;
        current.BonusPATK                               += bonus.BonusPATK;
        current.BonusMATK                               += bonus.BonusMATK;
        current.BonusDEF                                += bonus.BonusDEF;
        current.BonusModifyHealHPPercent                += bonus.BonusModifyHealHPPercent;
        current.BonusReflectDamagePercent               += bonus.BonusReflectDamagePercent;
        current.BonusModifyCriticalPercent              += bonus.BonusModifyCriticalPercent;
        current.BonusModifyLethalPercent                += bonus.BonusModifyLethalPercent;
        return current;
    }
}
