/*
 * Holds a player's purchased pass and derives from it whether the pass has expired, its last valid
 * date, whether today is its final reward day, and whether the purchase dialog may be shown again.
 * The pass's master data comes from PassBonusService on every access. Day counts compare whole day
 * numbers from ToOADate, so the time of day is dropped. DatesReceiveRewards may be null, and every
 * reader in this class checks for that.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;

/// <summary>
/// ぼなす
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserPassBonus : UserMasterModel
{
	public UserPassBonus()
	{
		Id = -1;
		MasterId = 0;
		LastShowedBuyDialogTime = 0;
		IsBought = false;
		ReceivedRewardCount = 0;
		LastReceivedRewardTime = 0;
	}

	/// <summary>
	/// 購入した時間
	/// </summary>
	public long BoughtTime { get; set; }

	/// <summary>
	/// 最後にダイアログを表示した時間
	/// </summary>
	public long LastShowedBuyDialogTime { get; set; }

	/// <summary>
	/// 購入済かどうか
	/// </summary>
	public bool IsBought { get; set; }

	/// <summary>
	/// 報酬を受け取った回数、日数
	/// </summary>
	public int ReceivedRewardCount { get; set; }

	/// <summary>
	/// コンティニューを使って報酬を受け取った日の日付リスト
	/// </summary>
	public List<int> DatesReceiveRewards { get; set; }

	/// <summary>
	/// 最後に報酬を受け取った時間
	/// </summary>
	public long LastReceivedRewardTime { get; set; }

	/// <summary>
	/// 指定日で報酬を受け取ったかどうか
	/// </summary>
	/// <param name="day"></param>
	/// <returns></returns>
	public bool IsReceiveDay(int day)
	{
		return this.DatesReceiveRewards != null && this.DatesReceiveRewards.Contains(day);
	}
	
	public void SetupForShowBuy()
	{
		if (this.DatesReceiveRewards != null)
		{
			this.DatesReceiveRewards.Clear();
		}
		
		this.ReceivedRewardCount = 0;
	}

	/// <summary>
	/// コンティニューを使用した日の中で、一番最初のコンティニューした日を返す。
	/// 一度もコンティニューを使用していない場合 0
	/// </summary>
	/// <returns></returns>
	public int GetMinReceiveDay()
	{
		if (this.DatesReceiveRewards != null)
		{
			// An empty list also yields 0 through FirstOrDefault, so 0 means "no day" in both
			// cases.
			return this.DatesReceiveRewards.OrderBy(x => x).FirstOrDefault();
		}

		return 0;
	}

	/// <summary>
	/// デフォルト設定用マスターデータを返す
	/// </summary>
	public MasterPassBonus DefaultMaster
	{
		get
		{
			return Service<PassBonusService>.Instance.GetDefaultMasterPassBonus();
		}
	}

	/// <summary>
	/// マスターデータを使用する
	/// </summary>
	public MasterPassBonus Master
	{
		get
		{
			// Looked up again on every access, and the date and expiry properties below read it
			// more than once.
			return Service<PassBonusService>.Instance.GetMasterPassBonus(this.MasterId);
		}
	}

	public bool CanBuyContinueToday
	{
		get
		{
			return TimeHelper.CheckNowIsPassDateOf(this.TheLastDate);
		}
	}

	public System.DateTime TheLastDate
	{
		get
		{
			if (this.Master == null)
			{
				return System.DateTime.MinValue;
			}

			var buyTimeDate = TimeHelper.ConvertMilisecondToDayTime(this.BoughtTime);
			// The purchase day counts as day one: with EffectDays 7 and a purchase on the 1st, the
			// last date is the 7th.
			var lastDayTimeDate = buyTimeDate.AddDays(this.Master.EffectDays - 1);
			return lastDayTimeDate;
		}
	}

	/// <summary>
	/// 有効期限が切れているかどうか
	/// </summary>
	public bool IsEnded
	{
		get
		{
			if (this.Master == null)
			{
				return true;
			}

			var buyTimeDate = TimeHelper.ConvertMilisecondToDayTime(this.BoughtTime);
			var nowTimeDate = TimeManager.GetServerTime();
			// Casting each OLE date to long drops the time of day, so this counts day boundaries
			// crossed: bought on the 1st at 23:00 and checked on the 2nd at 01:00 gives 1.
			var totalDay = (long)nowTimeDate.ToOADate() - (long)buyTimeDate.ToOADate();
			// With EffectDays 7 and a purchase on the 1st, the pass counts as ended from the 8th,
			// one day after TheLastDate.
			return totalDay >= this.Master.EffectDays;
		}
	}

	/// <summary>
	/// 最終日かどうか
	/// </summary>
	public bool IsLastDayToday
	{
		get
		{
			if (this.Master == null)
			{
				return false;
			}

			// True only when the count equals EffectDays exactly, for example after the seventh
			// reward of a seven-day pass.
			return this.ReceivedRewardCount == this.Master.EffectDays;
		}
	}

	/// <summary>
	/// 購入ダイアログを表示できるかどうか
	/// </summary>
	public bool CanShowBuyDialog
	{
		get
		{
			if (this.DefaultMaster == null)
			{
				return false;
			}

			var lastDateShow = TimeHelper.ConvertMilisecondToDayTime(this.LastShowedBuyDialogTime);
			var nowTimeDate = TimeManager.GetServerTime();
			var totalDay = (long)nowTimeDate.ToOADate() - (long)lastDateShow.ToOADate();
			// Compares against the default master's DayShowPopupStart, so the result does not
			// depend on MasterId.
			return totalDay >= this.DefaultMaster.DayShowPopupStart;
		}
	}

	/// <summary>
	/// 戦闘の倍速か
	/// </summary>
	public bool IsBattleSpeedX3
	{
		get
		{
			if (this.Master == null)
			{
				return false;
			}

			return this.Master.IsBattleSpeedX3;
		}
	}

	/// <summary>
	/// 戦闘のスペシャルエクスタシー5倍
	/// </summary>
	public bool IsBattleBookX5
	{
		get
		{
			if (this.Master == null)
			{
				return false;
			}

			return this.Master.IsBattleBookX5;
		}
	}

}
