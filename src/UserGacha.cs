/*
 * Per-user play history for one gacha, and the logic that picks which price applies to the next
 * run. GetRunInfo checks four offers against the master gacha and the stored counters, then
 * returns the run type with its total price. GachaRunInfo is the small result of that choice.
 */
using System;

public class GachaRunInfo {
    public GachaRunType RunType;
    public int TotalPrice;
}

[FirstLetterLowercase]
public class UserGacha : UserMasterModel {
    public UserGacha() {
    }

    public long LastPlayedTime {
        get;
        set;
    }

    public int LimitCampaignPlayedTimes {
        get;
        set;
    }

    public int LimitedGachaCount;

    public int NormalPlayedTimes {
        get;
        set;
    }

    public int DailyFreePlayedTimes {
        get;
        set;
    }

    public int DiscountCampaignPlayedTimes {
        get;
        set;
    }

    private MasterGacha _masterHeroGacha;

    public override void ResetCache() {
        base.ResetCache();
        _masterHeroGacha = null;
    }

    public int TotalNumber {
        get {
            // Batch gachas give BatchQuantity items per run; others give one.
            return Master.IsBatch ? Master.BatchQuantity : 1;
        }
    }

    public GachaRunInfo GetRunInfo() {
        // All four checks run, but the first true one wins, in the order free daily, first time,
        // discount, limited. A user eligible for both the free daily run and the discount pays 0.
        bool isFree1Time = this.CheckFree1TimePerDay();
        bool isFirstTime = this.CheckFirstTimePrice();
        bool isDiscount = this.CheckDiscountPrice();
        bool isLimitedTime = this.CheckLimitedTimePrice();
        // When no offer applies, the run is Normal at Master.Price.
        GachaRunInfo info = new GachaRunInfo {
            RunType = GachaRunType.Normal,
            TotalPrice = Master.Price
        };

        if (isFree1Time) {
            info.RunType = GachaRunType.Free1Time;
            info.TotalPrice = 0;
        } else if (isFirstTime) {
            info.RunType = GachaRunType.FirstTime;
            info.TotalPrice = Master.FirstTimePrice.Price;
        } else if (isDiscount) {
            info.RunType = GachaRunType.Discount;
            info.TotalPrice = Master.DiscountPrice.Price;
        } else if (isLimitedTime) {
            info.RunType = GachaRunType.Limited;
            info.TotalPrice = Master.LimitedTimePrice.Price;
        }

        return info;
    }

    public bool IsValid {
        get {
            return true;
        }
    }

    private bool CheckFree1TimePerDay() {
        if (Master.Free1TimePerDay) {
            // The free run is available once the current time has passed the date of
            // LastPlayedTime.
            if (TimeHelper.CheckNowIsPassDateOf(LastPlayedTime)) {
                return true;
            }
        }
        return false;
    }

    private bool CheckFirstTimePrice() {
        if (!Master.FirstTimePrice.Active) {
            return false;
        }
        // A start and end of "0" both mean there is no time window, so the offer applies whenever
        // the user has never played (LastPlayedTime at most 0).
        if (Master.FirstTimePrice.StartTime.Equals("0") && Master.FirstTimePrice.EndTime.Equals("0")) {
            return LastPlayedTime <= 0;
        } else {
            if (TimeHelper.CheckNowIsInTime(Master.FirstTimePrice.StartTime, Master.FirstTimePrice.EndTime)) {
                return LastPlayedTime <= 0;
            }
        }
        return false;
    }

    private bool CheckDiscountPrice() {
        if (Master.CampaignType == GachaCampaignType.Discount) {
            // With no window, a Discount campaign always uses the discount price.
            if (Master.DiscountPrice.StartTime.Equals("0") && Master.DiscountPrice.EndTime.Equals("0")) {
                return true; 
            } else {
                if (TimeHelper.CheckNowIsInTime(Master.DiscountPrice.StartTime, Master.DiscountPrice.EndTime)) {
                    return true;
                }
            }
        }
        return false;
    }    

    private bool CheckLimitedTimePrice() {
        if (Master.CampaignType == GachaCampaignType.Limited) {
            if (Master.LimitedTimePrice.StartTime.Equals("0") && Master.LimitedTimePrice.EndTime.Equals("0")) {
                // The limited price holds while LimitCampaignPlayedTimes is below Times, so Times
                // 3 allows played counts 0, 1 and 2.
                return LimitCampaignPlayedTimes < Master.LimitedTimePrice.Times;
            } else {
                if (TimeHelper.CheckNowIsInTime(Master.LimitedTimePrice.StartTime, Master.LimitedTimePrice.EndTime)) {
                    return LimitCampaignPlayedTimes < Master.LimitedTimePrice.Times;
                }
            }
        }
        return false;        
    }   

    public MasterGacha Master {
        get {
            if (_masterHeroGacha == null) {
                // The master is loaded through GachaService rather than the master data store, and
                // cached until ResetCache.
                _masterHeroGacha = Service<GachaService>.Instance.GetMasterGacha(MasterId);
            }
            return _masterHeroGacha;
        }
    }
}
