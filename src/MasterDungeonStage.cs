using System.Collections.Generic;

/// <summary>
/// MasterDungeonStage
/// </summary>
public class MasterDungeonStage : MasterModel
{
    //all waves
    private List<MasterWave> _waves;

    /// <summary>
    /// Name, rewards and waves are read-only after the parse; the ground layers, environment and
    /// music can be set.
    /// </summary>
    public MasterDungeonStage() { }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Description
    /// </summary>
    public string Descrition { get; private set; }

    /// <summary>
    /// Stamina required
    /// </summary>
    public int RequireStamina { get; private set; }

    /// <summary>
    /// Is time death
    /// </summary>
    public bool IsTimeDeath { get; private set; }

    /// <summary>
    /// Is turn
    /// </summary>
    public bool IsTurn { get; private set; }

    /// <summary>
    /// Time limit
    /// </summary>
    public int TimeLimit { get; private set; }

    /// <summary>
    /// Is battle atk
    /// </summary>
    public bool IsBattleAttack { get; private set; }

    /// <summary>
    /// Exp
    /// </summary>
    public int Exp { get; private set; }

    /// <summary>
    /// Rate to drop
    /// </summary>
    public float DropRewardsRate { get; private set; }

    /// <summary>
    /// Rate alt to drop
    /// </summary>
    public float DropRewardsRate2 { get; private set; }

    /// <summary>
    /// Rate alt to drop
    /// </summary>
    public float DropRewardsRate3 { get; private set; }

    /// <summary>
    /// Rate to drop
    /// </summary>
    public float DropRewardsRate4 { get; private set; }

    /// <summary>
    /// Common point
    /// </summary>
    public int CommonPoint { get; set; }

    /// <summary>
    /// Event point
    /// </summary>
    public MasterRangeNumber EventPoint { get; set; }

    /// <summary>
    /// Drop list
    /// </summary>
    public List<MasterReward> DropRewards { get; private set; }

    /// <summary>
    /// Drop list alt
    /// </summary>
    public List<MasterReward> DropRewards2 { get; private set; }

    /// <summary>
    /// Drop list alt
    /// </summary>
    public List<MasterReward> DropRewards3 { get; private set; }

    /// <summary>
    /// Drop list alt
    /// </summary>
    public List<MasterReward> DropRewards4 { get; private set; }

    /// <summary>
    /// List wave
    /// </summary>
    public List<long> Waves { get; private set; }

    /// <summary>
    /// List conversation in wave
    /// </summary>
    public List<StoryInWave> StoryInWaves { get; private set; }

    /// <summary>
    /// Add variant backgrounds
    /// </summary>
    public List<long> ListBackground { get; set; }
    
    /// <summary>
    /// Add variant midground
    /// </summary>
    public List<long> ListMidground { get; set; }

    /// <summary>
    /// Add variant ground
    /// </summary>
    public List<long> ListGround { get; set; }

    /// <summary>
    /// Add variant frontground
    /// </summary>
    public List<long> ListFrontground { get; set; }

    /// <summary>
    /// Environment
    /// </summary>
    public long Environment { get; set; }

    /// <summary>
    /// Music
    /// </summary>
    public long BackgroundMusic { get; set; }


    /// <summary>
    /// Clears the wave cache so AllWaves is rebuilt from Waves after a reload.
    /// </summary>
    public override void ResetCache()
    {
        base.ResetCache();
        _waves = null;
    }


    /// <summary>
    /// Get all wave data
    /// </summary>
    public List<MasterWave> AllWaves
    {
        get
        {
            if (_waves == null)
            {
                // Built once; wave ids with no record are skipped, so the count can be less than
                // Waves.Count. This fails if Waves is null.
                _waves = new List<MasterWave>();

                foreach (long id in Waves)
                {
                    // Each lookup goes through the shared data service, so waves loaded later are
                    // missed until ResetCache.
                    MasterWave item = DataService<long, MasterData>.Instance.Get<MasterWave>(id);
                    if (item != null)
                        _waves.Add(item);
                }
            }
            return _waves;
        }
    }
}
