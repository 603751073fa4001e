/*
 * Holds one player's option set with fixed defaults. The constructor sets Id to 1, and most
 * notification toggles start switched on.
 */
using JsonFx.Json;

public class UserSetting : UserModel
{
	private const int MaxVolume = 10;

	public UserSetting()
	{
		Id = 1; 
		FpsMode = FpsMode.High;
		AutoTurnOffScreen = false;
		CriticalOff = false;
		SkillOff = false;
		// The skill queue length starts at 3.
		QueueSkill = 3;
		ViewNotification = true;
		StaminaRecoveryAdventure = true;
		StaminaRecoveryArena = true;
		EndTimePrepareGuildBattle = true;
		EndTimeGuildBattle = true;
		DungeonOpen = true;
		MailNotificationLabel = true;
	}

	public FpsMode FpsMode { get; set; }

	public bool AutoTurnOffScreen { get; set; }

	public bool CriticalOff { get; set; }

	public bool SkillOff { get; set; }

	public int QueueSkill { get; set; }

	public bool ViewNotification { get; set; }

	public bool StaminaRecoveryAdventure { get; set; }

	public bool StaminaRecoveryArena { get; set; }

	public bool EndTimePrepareGuildBattle { get; set; }

	public bool EndTimeGuildBattle { get; set; }

	public bool DungeonOpen { get; set; }

	public bool MailNotificationLabel { get; set; }

	/// <summary>
	/// DownloadStoryVoice and ShowGuerrillaStoryTime are not set in the constructor, so they start
	/// as false and 0.
	/// </summary>
	public bool DownloadStoryVoice { get; set; }

	public long ShowGuerrillaStoryTime { get; set; }
}
