/*
 * Tracks a player's progress on one tower stage and picks the stat-weakening entry for its attempt
 * count. The castle tower master is fetched on every access, while the stage master is cached
 * until ResetCache.
 */
using System.Linq;
using JsonFx.Json;

/// <summary>
/// タワー情報
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserTowerStage : UserMasterModel
{
	public UserTowerStage()
	{
	}

	/// <summary>
	/// このステージが挑戦可能かどうか
	/// </summary>
	public bool IsOpen { get; set; }

	/// <summary>
	/// このステージをクリアしたかどうか
	/// </summary>
	public bool IsClear { get; set; }

	/// <summary>
	/// このフロアに挑戦した回数
	/// </summary>
	public int PlayedTimes { get; set; }

	/// <summary>
	/// ステータスアップ時の強化量をマスター側から取ってくる時に10倍単位でしか取れないので10倍単位で返却する
	/// </summary>
	public CastleTowerWeakerData WeakerInfo
	{
		get
		{
			var weakerInfos = Service<TowerService>.Instance.GetMasterCastleTower().WeakerDatas;
			// Rounds down to a multiple of 10, so 27 attempts look for the entry with Times 20.
			var need = PlayedTimes - (PlayedTimes % 10);
			var info = weakerInfos.FirstOrDefault(x => x.Times == need);
			if (info != null)
			{
				return info;
			}

			// With no exact match the last entry is used, and an empty list gives an all-zero
			// entry.
			info = weakerInfos.LastOrDefault();
			if (info == null)
			{
				info = new CastleTowerWeakerData
				{
					Times = 0,
					Atk = 0,
					Def = 0
				};
			}

			return info;
		}
	}
	
	private MasterCastleStage _master;

	public override void ResetCache()
	{
		base.ResetCache();

		_master = null;
	}

	/// <summary>
	/// マスターデータ
	/// </summary>
	public MasterCastleStage Master
	{
		get
		{
			if (_master == null)
			{
				_master = Service<TowerService>.Instance.GetMasterCasteStageById(this.MasterId);
			}

			return _master;
		}
	}
}
