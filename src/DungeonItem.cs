/// <summary>
/// Dungeon reference by difficulty and stage id, resolving its master stage lazily.
/// </summary>
public class DungeonItem : BaseModel
{
    public DungeonItem()
    {
    }

    public DungeonItem(DifficultyType difficulty, long dungeonId)
    {
        Difficulty = difficulty;
        DungeonId = dungeonId;
    }

    public DifficultyType Difficulty { get; set; }

    public long DungeonId { get; set; }

    /// <summary>
    /// Cached on the first read of Master and not refreshed if DungeonId changes later; a null
    /// lookup result is retried on each read.
    /// </summary>
    MasterDungeonStage _master;
    public MasterDungeonStage Master
    {
        get
        {
            if (_master == null)
            {
                _master = DataService<long, MasterData>.Instance.Get<MasterDungeonStage>(DungeonId);
            }

            return _master;
        }
    }
}
