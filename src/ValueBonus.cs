/*
 * Holds three float percentage bonuses, for damage, life steal and attack speed, which Reset sets
 * back to zero together.
 */
using Core.MVVM;
using UnityEngine;

public class ValueBonus
{
    #region (-) Properties

    public float DamagePercent { get; set; }
    public float LifeStealPercent { get; set; }
    public float SpeedAttackPercent { get; set; }
    #endregion


    #region (-) Implement

    public void Reset()
    {
        DamagePercent = 0;
        LifeStealPercent = 0;
        SpeedAttackPercent = 0;
    }

    #endregion
}
