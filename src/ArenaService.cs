/// <summary>
/// The arena's master data and the arena session under way.
/// </summary>
public class ArenaService : Service<ArenaService>
{
    public MasterArena MasterArena
    {
        get { return DataService<long, MasterData>.Instance.GetOne<MasterArena>(); }
    }

    public MasterSettingArena MasteSettingrArena
    {
        get { return DataService<long, MasterData>.Instance.GetOne<MasterSettingArena>(); }
    }

    /// <summary>
    /// Null while no session is known.
    /// </summary>
    public MasterArenaSession CurrentArenaSession { get; set; }
}
