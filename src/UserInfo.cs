/*
 * Carries a user's profile and progress fields, such as stamina, arena keys, login bonus counters,
 * slot expansions and reset timestamps. Derived properties combine these with other services. Slot
 * totals add the master default slot counts to the purchased expansions. Ruby counts are not
 * stored here; they are read from the user money service on every access.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserInfo : UserModel
{
	public UserInfo() { }

	public string Nickname { get; set; }
	public long LeaderId { get; set; }
	public long AvatarId { get; set; }
	public int CastleFloor	{ get; set; }
	public int Level { get; set; }
	public int Exp { get; set; }
	public int Stamina { get; set; }
	public int MaxStamina { get; set; }

	public long LastRestoreStamina { get; set; }

	public int ArenaKey { get; set; }
	public long LastRestoreArenaKey { get; set; }
	public int MaxFriend { get; set; }
	public int LocalLoginDay { get; set; }

	public int TotalLogin { get; set; }
	public long RegisterDate { get; set; }
	public int ExpandHeroSlot { get; set; }
	public int ExpandHeroMaterialSlot { get; set; }
	public int ExpandEquipSlot { get; set; }
	public bool IsNewbieLoginBonus { get; set; }
	public long LastReceiveLoginBonus { get; set; }
	public int LoginBonusDayCount { get; set; }
	public long LastPlayDate { get; set; }
	public long LastLoginTime { get; set; }
	public long LastOpenChat { get; set; }
	public long LastResetTime { get; set; }
	public long LastMissionId { get; set; }
	public string UserDeckId	{ get; set; }
	public long CurrentDate	{ get; set; }
	public string AppVersion { get; set; }
	public long LoginCount { get; set; }
	public long BattleMultiRoomId { get; set; }

	public long QuestWeekResetTimeStamp { get; set; }
	public long QuestMonthResetTimeStamp { get; set; }
	public int SpecialHeroPoint { get; set; }

	public string Description { get; set; }


	/// <summary>
	/// Returns LastPlayDate, not the separate LastLoginTime field.
	/// </summary>
	public long GetLastLoginTime()
	{
		return LastPlayDate;
	}

	public ReviewFeatureStatus RateAppStatus { get; set; }

	/// <summary>
	/// Id is cast to uint before conversion, so only its low 32 bits reach GuidHelper.Convert.
	/// </summary>
	public long CustomerId
	{
		get
		{
			return GuidHelper.Convert((uint)Id);
		}
	}
	/// <summary>
	/// Alias for the model's Id.
	/// </summary>
	public long UserId
	{
		get
		{
			return Id;
		}
	}

	/// <summary>
	/// Example: an ExpandEquipSlot of 10 and a default of 50 give 60 slots.
	/// </summary>
	public int TotalEquipSlot
	{
		get
		{
			return ExpandEquipSlot + MasterSettingService.DefaultEquipSlot;
		}
	}

	public int TotalHeroSlot
	{
		get
		{
			return ExpandHeroSlot + MasterSettingService.DefaultHeroSlot;
		}
	}
	public int TotalHeroMaterialSlot
	{
		get
		{
			return ExpandHeroMaterialSlot + MasterSettingService.DefaultHeroMaterialSlot;
		}
	}

    /// <summary>
    /// Fetches the current money model on each read and casts the long balance to int, which keeps
    /// only the low 32 bits.
    /// </summary>
    public int FreeRuby
    {
        get
        {
            UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();
            return (int) money.FreeRuby;
        }
    }

    /// <summary>
    /// Same lookup as FreeRuby, for purchased rubies; the combined Ruby total lives on UserMoney.
    /// </summary>
    public int BoughtRuby
    {
        get
        {
            UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();
            return (int) money.BoughtRuby;
        }
    }
}
