/*
 * Tracks how often a player bought one shop package. From the package master, cached until
 * ResetCache, it decides whether the package is shown, whether it can be bought, and which
 * currencies fall short. IsValid applies the time window, resets purchase counts when a daily or
 * monthly period has passed, and checks filters. CanBuy builds on IsValid and records which limit
 * blocked the purchase. Both getters change fields when read.
 */
using JsonFx.Json;

/// <summary>
/// ショップ商品
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserShopPackage : UserMasterModel
{
	/// <summary>
	/// Written only by CanBuy, so they reflect the last CanBuy read.
	/// </summary>
	public bool IsLimitDaily;
	public bool IsLimitMonthly;

	public UserShopPackage()
	{
	}

	/// <summary>
	/// 購入した個数
	/// </summary>
	public int BoughtTimes { get; set; }

	/// <summary>
	/// 最後に購入した時間
	/// </summary>
	public long LastBoughtTime { get; set; }
	
	private MasterShopPackage _master;

	public override void ResetCache()
	{
		base.ResetCache();

		_master = null;
	}

	/// <summary>
	/// マスターデータを使用する
	/// </summary>
	public MasterShopPackage Master
	{
		get
		{
			// Cached after the first lookup. ResetCache clears it so the next read fetches again.
			if (_master == null)
			{
				_master = Service<ShopService>.Instance.GetMasterShopPackage(this.MasterId);
			}

			return _master;
		}
	}

	public bool CanBuy
	{
		get
		{
			if (IsValid)
			{
				if (Master.LimitPurchase)
				{
					if (BoughtTimes < Master.NumberPerUser)
					{
						IsLimitDaily = false;
						IsLimitMonthly = false;
						return true;
					}

					// Sold out, for example NumberPerUser 3 and BoughtTimes 3 with DailyReset:
					// this sets IsLimitDaily and falls through to false. With neither reset, both
					// flags keep their previous values.
					if (Master.DailyReset)
					{
						IsLimitDaily = true;
						IsLimitMonthly = false;
					}
					else if (Master.MonthlyReset)
					{
						IsLimitMonthly = true;
						IsLimitDaily = false;
					}
				}
				else
				{
					IsLimitDaily = false;
					IsLimitMonthly = false;
					return true;
				}
				
			}

			return false;
		}
	}

	/// <summary>
	/// 購入条件を満たしているかどうか
	/// </summary>
	public bool IsValid
	{
		get
		{
			if (Master.LimitTime)
			{
				if (!TimeHelper.CheckNowIsInTime(Master.LimitTimeFrom, Master.LimitTimeTo))
				{
					return false;
				}
			}
		    if (Master.LimitPurchase)
		    {
                // DailyReset
                if (Master.DailyReset && TimeHelper.CheckNowIsPassDateOf(this.LastBoughtTime))
                {
                    // Resetting also moves LastBoughtTime to now, so the monthly check below sees
                    // the new time.
                    ResetBoughtTimes();
                }
                //  MonthlyReset
                if (Master.MonthlyReset && TimeHelper.CheckNowIsPassMonthOf(this.LastBoughtTime))
                {
                    ResetBoughtTimes();
                }

                //  商品表示条件　- 購入回数満たいていない
                if (this.BoughtTimes >= Master.NumberPerUser && Master.DailyReset == false && Master.MonthlyReset == false)
                {
                    return false;
                }

                return true;
		    }
			// Reached only when LimitPurchase is off. Filter ids with no matching UserFilter are
			// skipped.
			foreach (long masterFilter in Master.Filters)
			{
				//  商品表示条件 - フィルタ
				UserFilter filter = Service<UserFilterService>.Instance.GetMasterFilter(masterFilter);
				if (filter != null)
				{
					if (!Service<UserInfoService>.Instance.CheckFilterCondition(filter))
					{
						return false;
					}
				}
			}

			return true;
		}
	}

	/// <summary>
	/// 不足している通貨リストを返す
	/// </summary>
	public System.Collections.Generic.List<CurrencyType> LackOfMoneys
	{
		get
		{
			// An empty result means every positive price is covered. A price of 0 is never
			// reported.
			var result = new System.Collections.Generic.List<CurrencyType>();

			var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
			// Gold
			if (Master.GoldPrice > 0
				&& Master.GoldPrice > userMoney.Gold)
			{
				result.Add(CurrencyType.Gold);
			}

			// Honor
			if (Master.HonorPrice > 0
				&& Master.HonorPrice > userMoney.Honor)
			{
				result.Add(CurrencyType.Honor);
			}

			// Ruby
			if (Master.RubyPrice > 0)
			{
				// When bought ruby is required, only BoughtRuby is compared and reported;
				// otherwise the general Ruby balance is used.
				if (Master.MustUseBoughtRuby)
				{
					if (Master.RubyPrice > userMoney.BoughtRuby)
					{
						result.Add(CurrencyType.BoughtRuby);
					}
				}
				else if (Master.RubyPrice > userMoney.Ruby)
				{
					result.Add(CurrencyType.Ruby);
				}
			}

			// Topaz
			if (Master.TopazPrice > 0
				&& Master.TopazPrice > userMoney.Topaz)
			{
				result.Add(CurrencyType.Topaz);
			}

			//Crpoint
			if (Master.CRPointPrice > 0
				&& Master.CRPointPrice > userMoney.CastleRushPoint)
			{
				result.Add(CurrencyType.CastlePoint);
			}

			return result;
		}
	}

	/// <summary>
	/// 購入回数をリセットする
	/// </summary>
    void ResetBoughtTimes()
    {
		BoughtTimes = 0;
		LastBoughtTime = TimeHelper.CurrentTimeStamp();
	}
}
