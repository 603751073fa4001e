/*
 * Holds a raid stage's data: formation and its level, an expiry time, a boss, limits on wins, boss
 * level and turns, enemy waves, four background layer lists, environment and music ids, and
 * encounter rates. Encounter rates appear both as the RaidRates list and as separate easy, normal
 * and hard floats. Formation, boss, waves and RaidRates have private setters, while the limits and
 * layers are public.
 */
using System.Collections.Generic;

public class MasterRaidStage : MasterModel {
    public string Name { get; private set; }
    public string Description { get; private set; }
    public long Formation { get; private set; }
    public int FormationLevel { get; private set; }

    public long ExpiredTime { get; set; }
    public EnemyOfWave Boss { get; private set; }
    public int LimitWinTimes { get; set; }
    public int LimitBossLevel { get; set; }
    public int LimitTurn { get; set; }
    public List<WaveItem> Waves { get; private set; }
    public List<long> ListBackground { get; set; }
    public List<long> ListMidground { get; set; }
    public List<long> ListGround { get; set; }
    public List<long> ListFrontground { get; set; }
    public long Environment { get; set; }
    public List<MasterEncounterRaidRate> RaidRates { get; private set; }
    public float EasyEncounterRaidRate { get; set; }
    public float NormalEncounterRaidRate { get; set; }
    public float HardEncounterRaidRate { get; set; }
    public long BackgroundMusic { get; set; }
}
