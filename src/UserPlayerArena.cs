/*
 * Bundles another player's arena view. The sub-grade master is fetched by UserArena.SubGrade on
 * every access, so UserArena must be set first.
 */
using JsonFx.Json;

/// <summary>
/// アリーナ・全サーバー用 プレイヤー情報
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserPlayerArena : BaseModel
{
	public UserPlayerArena()
	{
	}

	public UserInfo UserInfo { get; set; }
	public UserArena UserArena { get; set; }
	public string GuildName { get; set; }

	public MasterArenaSubGrade MasterArenaSubGrade
	{
		get { return DataService<long, MasterData>.Instance.Get<MasterArenaSubGrade>(this.UserArena.SubGrade); }
	}
}
