/*
 * Per-user purchase state for one guerrilla shop item, checked against its cached master entry.
 * IsValid applies the time limit, resets the bought count when a daily or monthly period has
 * passed, and enforces either the per-user quantity or the master's filters. CanBuy builds on
 * IsValid and sets the two public flags to show which reset period blocks the purchase.
 */
using JsonFx.Json;

[FirstLetterLowercase]
public class UserGuerrillaShopItem : UserModel {
    private MasterGuerrillaShopItem _master;

    /// <summary>
    /// CanBuy writes these flags, so callers can read them after CanBuy to learn why a purchase was
    /// refused.
    /// </summary>
    public bool IsLimitDaily;
    public bool IsLimitMonthly;

	public UserGuerrillaShopItem() {
	}

    public int BoughtTimes {
        get;
        set;
    }

    public long LastBoughtTime {
        get;
        set;
    }

    public long MasterId {
        get;
        set;
    }

    public override void ResetCache() {
        base.ResetCache();
        _master = null;
    }

    public MasterGuerrillaShopItem Master {
        get {
            if (_master == null) {
                _master = DataService<long, MasterData>.Instance.Get<MasterGuerrillaShopItem>(MasterId);
            }
            return _master;
        }
    }

    public bool CanBuy {
        get {
            if (IsValid) {
                if (Master.LimitPurchase) {
                    if (this.BoughtTimes < Master.NumberPerUser) {
                        IsLimitDaily = false;
                        IsLimitMonthly = false;
                        return true;
                    } else {
                        // When the limit is reached, the flags report the reset period; if neither
                        // DailyReset nor MonthlyReset is set, the flags keep their previous
                        // values.
                        if (Master.DailyReset) {
                            IsLimitDaily = true;
                            IsLimitMonthly = false;
                        } else if (Master.MonthlyReset) {
                            IsLimitMonthly = true;
                            IsLimitDaily = false;
                        }
                    }
                } else {
                    IsLimitDaily = false;
                    IsLimitMonthly = false;
                    return true;
                }
            }
            return false;
        }
    }

    public bool IsValid {
        get {
            if (Master.LimitTime) {
                if (!TimeHelper.CheckNowIsInTime(Master.LimitTimeFrom, Master.LimitTimeTo)) {
                    return false;
                }
            }
            // for dailyflashsale
            if (Master.LimitPurchase) {
                if (Master.DailyReset) {
                    // Reading IsValid changes state: once a day or month has passed, BoughtTimes
                    // is zeroed and LastBoughtTime moves to now, so an old count no longer blocks.
                    if (TimeHelper.CheckNowIsPassDateOf(LastBoughtTime)) {
                        ResetBoughtTimes();
                    }
                }
                if (Master.MonthlyReset) {
                    if (TimeHelper.CheckNowIsPassMonthOf(LastBoughtTime)) {
                        ResetBoughtTimes();
                    } 
                }
                // With NumberPerUser 2, BoughtTimes 0 and 1 are valid.
                if (this.BoughtTimes >= Master.NumberPerUser) {
                    return false;
                }
                return true;
            } else {
                // Filters are checked only for items without a purchase limit. A filter id with no
                // user filter is skipped, and any failed condition makes the item invalid.
                foreach (long filterId in Master.Filters) {
                    UserFilter userFilter = Service<UserFilterService>.Instance.GetMasterFilter(filterId);
                    if (userFilter != null) {
                        if (!Service<UserInfoService>.Instance.CheckFilterCondition(userFilter)) {
                            return false;
                        }
                    }
                }
                return true;
            }
        }
    }

    private void ResetBoughtTimes() {
        BoughtTimes = 0;
        LastBoughtTime = TimeHelper.CurrentTimeStamp();
    }

}
