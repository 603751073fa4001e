/*
 * Settings shared by every battle detail: the player's heroes and formation, default attack and
 * defense, skill, counter and speed rates, battle state, random seed and time.
 */
using System.Collections.Generic;

public class BattleDetailBase
{
    /// <summary>
    /// The constructor is protected, so only subclasses are created; Heroes starts empty rather
    /// than null, and attack and defense both start at 100.
    /// </summary>
    protected BattleDetailBase()
    {
        Heroes = new List<HeroBase>();
        AttackDefault = 100;
        DefDefault = 100;
    }

    public int Id { get; set; }

    public List<HeroBase> Heroes { get; set; }

    public FormationType FormationType { get; set; }

    public int AttackDefault { get; set; }

    public int DefDefault { get; set; }

    public int SkillRate { get; set; }

    public int CounterRate { get; set; }

    public int SpeedAttackRate { get; set; }

    public BattleState BattleState { get; set; }

    public int Seed { get; set; }

    public int Time { get; set; }
}
