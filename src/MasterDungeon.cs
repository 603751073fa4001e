using System.Collections.Generic;
using System.Linq;


/// <summary>
/// MasterDungeon
/// </summary>
public class MasterDungeon : MasterModel
{
    /// <summary>
    /// Both caches are cleared in ResetCache so they are rebuilt after master data reloads.
    /// </summary>
    private DungeonSchedule _minSchedule;
    private List<DungeonItem> _dungeons;

    public MasterDungeon() { }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string Descrition { get; set; }

    /// <summary>
    /// Type of the dungeon
    /// </summary>
    public DungeonType Type { get; set; }

    /// <summary>
    /// This is reward type for this dungeon.
    /// For ex: Vacation quest dungeon can reward Love pt
    /// </summary>
    public DungeonRewardType RewardType { get; set; }

    /// <summary>
    /// Dungeon schedule
    /// </summary>
    public List<DungeonSchedule> Schedules { get; set; }

    /// <summary>
    /// Dungeon ids
    /// </summary>
    public long EasyDungeon { get; set; }
    /// <summary>
    /// An id of 0 or below means this difficulty is not offered and is left out of Dungeons.
    /// </summary>
    public long NormalDungeon { get; set; }
    public long HardDungeon { get; set; }

    /// <summary>
    /// Banner
    /// </summary>
    public long Banner { get; set; }

    /// <summary>
    /// Opening conversation id
    /// </summary>
    public long OpeningConversation { get; set; }

    /// <summary>
    /// Client does not use master's start_datetime and stop_remote_Datetime, use from_date and to_date
    /// </summary>
    public long FromDate { get; set; }

    /// <summary>
    /// FromDate and ToDate bound the event instead of the master start and stop datetimes.
    /// </summary>
    public long ToDate { get; set; }

    /// <summary>
    /// Event type
    /// </summary>
    public DungeonEventType EventType { get; set; }

    /// <summary>
    /// Items that can be exchanged in this dungeon.
    /// </summary>
    public List<DungeonExchangeItem> ExchangeItems { get; set; }

    /// <summary>
    /// Call after the id or schedule properties change; otherwise MinSchedule and Dungeons keep
    /// stale values.
    /// </summary>
    public override void ResetCache()
    {
        base.ResetCache();
        _minSchedule = null;
        _dungeons = null;
    }


    /// <summary>
    /// Get min schedule
    /// </summary>
    public DungeonSchedule MinSchedule
    {
        get
        {
            if (_minSchedule == null)
            {
                // Takes the first entry in list order, not the earliest time, so the master must
                // list schedules in order. It fails if Schedules is null.
                _minSchedule = Schedules.FirstOrDefault();
            }
            return _minSchedule;
        }
    }

    /// <summary>
    /// Dungeon list
    /// </summary>
    public List<DungeonItem> Dungeons
    {
        get
        {
            if (_dungeons == null)
            {
                // Order stays Easy, Normal, Hard, and a missing difficulty just leaves a gap.
                _dungeons = new List<DungeonItem>();

                //Easy
                if (EasyDungeon > 0)
                {
                    _dungeons.Add(new DungeonItem(DifficultyType.Easy, EasyDungeon));
                }

                //Normal
                if (NormalDungeon > 0)
                {
                    _dungeons.Add(new DungeonItem(DifficultyType.Normal, NormalDungeon));
                }

                //Hard
                if (HardDungeon > 0)
                {
                    _dungeons.Add(new DungeonItem(DifficultyType.Hard, HardDungeon));
                }
            }
            return _dungeons;
        }
    }

    /// <summary>
    /// Get detail dungeon by diffculty
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public MasterDungeonStage GetDungeonByDifficultyType(DifficultyType type)
    {
        // An empty list returns null directly, the same result the lookup below gives.
        if (Dungeons.Count == 0)
        {
            return null;
        }
        DungeonItem item = Dungeons.FirstOrDefault(x => x.Difficulty == type);
        // item.Master resolves the stage record; it can still be null if that id has no stage.
        if (item != null) return item.Master;

        return null;
    }

    /// <summary>
    /// Get detail dungeon by id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public MasterDungeonStage GetDungeonById(long id)
    {
        // Returns the first match when two difficulties share an id.
        DungeonItem item = Dungeons.FirstOrDefault(x => x.DungeonId == id);

        if (item != null) return item.Master;

        return null;
    }

    /// <summary>
    /// Is event special
    /// </summary>
    public bool IsEventSpecial
    {
        get
        {
            // Needs both the Event type and the Special event type.
            return Type == DungeonType.Event && EventType == DungeonEventType.Special;
        }
    }
}
