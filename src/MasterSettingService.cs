/*
 * Serves read-only game configuration from master data. Each settings section is fetched with
 * GetOne on first property access and kept in a private field. Helper methods look up rows inside
 * those sections, such as equipment level-up rates, gold and experience costs, and per-level
 * player requirements. Maintenance, app-update and force-update data are plain properties filled
 * from outside, and their getters fall back to an empty string when the data is absent. The static
 * slot and honor limits read SettingUser through the shared Instance, so user settings must be
 * loaded before they are first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MasterSettingService : Service<MasterSettingService>
{
	public const int MinimumRequireMemory = 50;
	public static ServerSetting ServerSetting { get; set; }
	public UpdateAppData UpdateApp { get; set; }
	public MaintenanceData Maintenance { get; set; }
	public ForceUpdateData ForceUpdateData { get; set; }

	private MasterSettingCommon _settingCommon;
	public MasterSettingCommon SettingCommon
	{
		get
		{
			// Only a non-null result is cached, so if the setting row is missing the lookup runs
			// again on every access until the data appears. Every other section property in this
			// class follows the same pattern.
			if (this._settingCommon == null)
			{
				this._settingCommon = DataService<long, MasterData>.Instance.GetOne<MasterSettingCommon>();
			}
			return this._settingCommon;
		}
	}

	private MasterSettingRaid _settingRaid;

	public MasterSettingRaid SettingRaid
	{
		get
		{
			if (this._settingRaid == null)
			{
				this._settingRaid = DataService<long, MasterData>.Instance.GetOne<MasterSettingRaid>();
			}
			return this._settingRaid;
		}
	}

	private MasterSettingBattle _settingBattle;

	public MasterSettingBattle SettingBattle
	{
		get
		{
			if (this._settingBattle == null)
			{
				this._settingBattle = DataService<long, MasterData>.Instance.GetOne<MasterSettingBattle>();
			}
			return this._settingBattle;
		}
	}

	public int AdditionBattleTime
	{
		get
		{
			// Returns 0 when no battle settings are loaded, so callers get a usable number instead
			// of dereferencing null.
			if (SettingBattle != null)
			{
				return SettingBattle.AdditionBattleExpireTime;
			}
			return 0;
		}
	}

	private MasterSettingRush _settingRush;

	public MasterSettingRush SettingRush
	{
		get
		{
			if (this._settingRush == null)
			{
				this._settingRush = DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>();
			}
			return this._settingRush;
		}
	}

	private MasterSettingArena _settingArena;

	public MasterSettingArena SettingArena
	{
		get
		{
			if (this._settingArena == null)
			{
				this._settingArena = DataService<long, MasterData>.Instance.GetOne<MasterSettingArena>();
			}
			return this._settingArena;
		}
	}

	private MasterSettingUser _settingUser;

	public MasterSettingUser SettingUser
	{
		get
		{
			if (this._settingUser == null)
			{
				this._settingUser = DataService<long, MasterData>.Instance.GetOne<MasterSettingUser>();
			}
			return this._settingUser;
		}
	}

	private MasterSettingResource _settingResource;

	public MasterSettingResource SettingResource
	{
		get
		{
			if (this._settingResource == null)
			{
				this._settingResource = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
			}
			return this._settingResource;
		}
	}

	private MasterSettingFormation _settingFormation;

	public MasterSettingFormation SettingFormation
	{
		get
		{
			if (this._settingFormation == null)
			{
				this._settingFormation = DataService<long, MasterData>.Instance.GetOne<MasterSettingFormation>();
			}
			return this._settingFormation;
		}
	}

	private MasterSettingEquip _settingEquip;

	public MasterSettingEquip SettingEquip
	{
		get
		{
			if (this._settingEquip == null)
			{
				this._settingEquip = DataService<long, MasterData>.Instance.GetOne<MasterSettingEquip>();
			}
			return this._settingEquip;
		}
	}

	private MasterSettingPlayer _settingPlayer;

	public MasterSettingPlayer SettingPlayer
	{
		get
		{
			if (this._settingPlayer == null)
			{
				this._settingPlayer = DataService<long, MasterData>.Instance.GetOne<MasterSettingPlayer>();
			}
			return this._settingPlayer;
		}
	}

	private MasterSettingScreen _settingScreen;

	public MasterSettingScreen SettingScreen
	{
		get
		{
			if (this._settingScreen == null)
			{
				this._settingScreen = DataService<long, MasterData>.Instance.GetOne<MasterSettingScreen>();
			}
			return this._settingScreen;
		}
	}

	private MasterSettingStatusBar _settingStatusBar;

	public MasterSettingStatusBar SettingStatusBar
	{
		get
		{
			if (this._settingStatusBar == null)
			{
				this._settingStatusBar = DataService<long, MasterData>.Instance.GetOne<MasterSettingStatusBar>();
			}
			return this._settingStatusBar;
		}
	}

	private MasterSettingNotify _settingNotify;

	public MasterSettingNotify MasterSettingNotify
	{
		get
		{
			if (_settingNotify == null)
			{
				_settingNotify = DataService<long, MasterData>.Instance.GetOne<MasterSettingNotify>();
			}

			return _settingNotify;
		}
	}

	/// <summary>
	/// Returns the same lazily loaded section as SettingResource, so it can be null when no
	/// resource setting exists.
	/// </summary>
	public MasterSettingResource GetResourceConfig()
	{
		return SettingResource;
	}

	/// <summary>
	/// 取得指定 key 的背景音樂
	/// </summary>
	public long GetMusicByType(string key)
	{
		// Yields 0 when the resource settings or their sound list are missing, or when no entry
		// matches key. With duplicate keys, the first entry in list order wins.
		if (SettingResource == null || SettingResource.Sounds == null) return 0;
		var setting = SettingResource.Sounds.FirstOrDefault(x => x.Key == key);

		return setting == null ? 0 : setting.Sound;
	}

	/// <summary>
	/// 取得裝備 [指定類型, 稀有度] 的裝備要參考的倍率
	/// </summary>
	/// <param name="equipType"></param>
	/// <param name="rarity"></param>
	/// <returns></returns>
	public float GetEquipLevelUpParam(EquipType equipType, RarityType rarity)
	{
		List<EquipLevelUpStatReceive> data = null;
		// Both weapon types read the weapon table and armor the armor table; any other type leaves
		// data null and the method returns 0.
		if (equipType == EquipType.MWeapon || equipType == EquipType.PWeapon)
		{
			data = SettingEquip.LevelUpWeaponStatReceives;
		}
		if (equipType == EquipType.Armor)
		{
			data = SettingEquip.LevelUpArmorStatReceives;
		}
		if (data == null) return 0f;

		// FirstOrDefault over the float values gives 0 when no row has this rarity. If several
		// rows share a rarity, the first one is used.
		float param = data.Where(data2 => data2.Rarity == rarity).Select(data2 => data2.Value).FirstOrDefault();

		return param;
	}

	/// <summary>
	/// 取得欲強化的裝備消耗金錢
	/// </summary>
	public int GetEquipLevelUpGold(RarityType baseRarity)
	{
		List<EquipUpgradeGoldConsume> gold = SettingEquip.LevelUpGoldConsumes;
		// Takes the first gold row for the rarity. A rarity with no row yields 0, because
		// FirstOrDefault returns the default int.
		return gold.Where(data => data.Rarity == baseRarity).Select(data => data.Gold).FirstOrDefault();
	}

	/// <summary>
	/// 取得欲強化的裝備增加的經驗
	/// </summary>
	public int GetEquipLevelUpGainExp(RarityType baseRarity, RarityType materialRarity)
	{
		List<EquipLevelUpExpReceive> gold = SettingEquip.LevelUpExpReceives;
		// Both rarities must match the same row: a base and material rarity pair together select
		// one experience value, and an unlisted pair yields 0.
		return gold.Where(data =>
			data.BaseEquipRarity == baseRarity &&
			data.MaterialEquipRarity == materialRarity
		).Select(data => data.Exp).FirstOrDefault();
	}

	public List<MasterEquipRankUpPackage> GetAllRankUpPackages(RarityType rarity, EquipType equipType)
	{
		// Scans every rank-up package in master data on each call and returns a new list filtered
		// by both rarity and equipment type. An empty list means no package matches.
		return DataService<long, MasterData>.Instance.GetAll<MasterEquipRankUpPackage>().Where(x => x.Rarity == rarity && x.Type == equipType).ToList();
	}

	/// <summary>
	/// 取得進化消耗的金幣
	/// </summary>
	/// <param name="rarity"></param>
	public int GetEquipRankUpGold(RarityType rarity)
	{
		// Rarities whose integer value exceeds the one returned by MaxValue cost 0 and skip the
		// table lookup entirely.
		if (rarity.ToInt() > rarity.MaxValue().ToInt())
		{
			return 0;
		}

		List<EquipUpgradeGoldConsume> datas = SettingEquip.RankUpGoldConsumes;
		// Reads the rank-up table, which is separate from the level-up gold table, with the same
		// first-match and 0-default rule.
		return datas.Where(data => data.Rarity == rarity).Select(data => data.Gold).FirstOrDefault();
	}

	public string GetMaintenanceSceneMessage()
	{
		// Maintenance is assigned from outside this class. Until it is set, this getter and the
		// other maintenance and update getters return empty strings.
		return Maintenance != null ? Maintenance.SceneMessage : string.Empty;
	}

	public string GetMaintenanceTitle()
	{
		return Maintenance != null ? Maintenance.Title : string.Empty;
	}

	public string GetMaintenanceMessage()
	{
		return Maintenance != null ? Maintenance.Message : string.Empty;
	}

	public string GetUpdateAppTitle()
	{
		return UpdateApp != null ? UpdateApp.Title : string.Empty;
	}

	public string GetUpdateAppMessage()
	{
		return UpdateApp != null ? UpdateApp.Message : string.Empty;
	}

	public string GetUpdateAppActionSchema()
	{
		return UpdateApp != null ? UpdateApp.ActionSchema : string.Empty;
	}

	public int GetPlayerRequireExpByLevel(int level)
	{
		// Linear scan of the per-level table: the first row with the level wins, and a level with
		// no row returns 0. The stamina lookup below works the same way.
		foreach (var v in SettingPlayer.Requires)
		{
			if (v.Level == level)
			{
				return v.RequiredExp;
			}
		}
		return 0;
	}

	public int GetPlayerMaxStaminaByLevel(int level)
	{
		foreach (var v in SettingPlayer.Requires)
		{
			if (v.Level == level)
			{
				return v.MaxStamina;
			}
		}
		return 0;
	}

	public static int DefaultHeroSlot
	{
		get
		{
			// These static accessors go through the singleton and dereference SettingUser
			// directly, so they rely on the user settings row having loaded.
			return MasterSettingService.Instance.SettingUser.DefaultHeroSlot;
		}
	}

	public static int DefaultHeroMaterialSlot
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.DefaultHeroMaterialSlot;
		}
	}

	public static int MaxHeroSlot
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.MaxHeroSlot;
		}
	}

	public static int MaxHeroMaterialSlot
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.MaxHeroMaterialSlot;
		}
	}

	public static int DefaultEquipSlot
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.DefaultEquipSlot;
		}
	}

	public static int MaxEquipSlot
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.MaxEquipSlot;
		}
	}

	public static int MaxHonor
	{
		get
		{
			return MasterSettingService.Instance.SettingUser.MaxHonor;
		}
	}
}
