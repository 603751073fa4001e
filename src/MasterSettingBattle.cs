/*
 * Global battle tuning: speed multipliers, global cooldowns, power score rules, co-op and
 * push-power thresholds, panel and skill wait times, leader and multi-skill tables, and effect and
 * hero ids. The constructor seeds defaults, and every property has a private setter, so code
 * outside the class cannot assign them.
 */
using System.Collections.Generic;

public class MasterSettingBattle : MasterModel
{
    public MasterSettingBattle()
    {
        AlliesPrepareSpeedRate = 1;
        EnemiesPrepareSpeedRate = 1;
        NextWaveSpeedRate = 1;

        MoveToSpeedRate = 1;
        MoveBackSpeedRate = 1;
        ProjectileSpeedRate = 1;

        GlobalCD = 10f;
        GlobalCDFirst = 5f;

        ScorePowerWhenHeroDie = 5;
        ScorePowerWhenHeroHit = 2;
        ScorePowerWhenHeroUseAtk = 1;
        ScorePowerWhenHeroUserSkill = 2;

        // The co-op defaults pair a score cap of 150 with a time limit of 10, and push power has a
        // separate cap of 200.
        MaxScoreToCOOP = 150;
        MaxTimeToCOOP = 10f;

        MaxScoreToPushPower = 200;

        MaxWaitingTimeToPickPanel = 5f;

        TimeWaitingForPerformSkill = 0.5f;
    }

    public float AlliesPrepareSpeedRate { get; private set; }

    public float EnemiesPrepareSpeedRate { get; private set; }

    public float NextWaveSpeedRate { get; private set; }



    public float MoveToSpeedRate { get; private set; }

    public float MoveBackSpeedRate { get; private set; }

    public float ProjectileSpeedRate { get; private set; }

    /// <summary>
    /// The constructor does not set the skill lists, FormationFrontLinePercent, the effect and hero
    /// ids, AdditionBattleExpireTime or MinDamagePercent. The lists therefore start null and the
    /// numbers start at zero until they are assigned.
    /// </summary>
    public List<MasterMultiSkillSetting> MultiSkill { get; private set; }

    public List<LeaderSkillData> LeaderSkillByRarity { get; private set; }

    public List<LeaderSkillData> LeaderSkillByLevel { get; private set; }

     public float FormationFrontLinePercent { get; private set; }

    public float GlobalCD { get; private set; }

    public float GlobalCDFirst { get; private set; }

    public int ScorePowerWhenHeroDie { get; private set; }

    public int ScorePowerWhenHeroHit { get; private set; }

    public int ScorePowerWhenHeroUseAtk { get; private set; }

    public int ScorePowerWhenHeroUserSkill { get; private set; }

    public int MaxScoreToCOOP { get; private set; }

    public float MaxTimeToCOOP { get; private set; }

    public int MaxScoreToPushPower { get; private set; }

    public float MaxWaitingTimeToPickPanel { get; private set; }

    public float TimeWaitingForPerformSkill { get; private set; }

    public long RebornEffect { get; private set; }

    public long ReviewHero { get; private set; }

    public int AdditionBattleExpireTime { get; private set; }

    public int MinDamagePercent { get; private set; }

    public long ImmortalEffect { get; private set; }
}
