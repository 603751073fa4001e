/// <summary>
/// Arena-wide settings: stamina cap and refresh time, entry level, and base honor and points.
/// </summary>
public class MasterSettingArena : MasterModel {

	public int RequiredStamina { get; private set; }

	public int MaxStamina { get; private set; }

	public int RefreshStaminaTime { get; private set; }

	public int MinLevel { get; private set; }

	public int FullStaminaCost { get; private set; }

	public int BaseHonor { get; private set; }

	public int LeaderBoardSize { get; private set; }

	public int BasePoint { get; private set; }



}
