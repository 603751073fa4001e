/// <summary>
/// Saved battle record holding a battle type, a master data version and a data string.
/// </summary>
public class BattleSave : BaseModel
{
	public BattleType BattleType { get; set; }
	public long VersionMasterData { get; set; }
	public string Data { get; set; }
}
