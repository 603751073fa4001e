/*
 * Describes a purchasable pass: its price, start and end dates, how many days its effects last,
 * battle and dungeon effect flags, per-platform store codes, reward ids and popup and background
 * image ids. IsValid asks TimeHelper whether now lies between StartDate and EndDate. PackageCode
 * picks the store code for the running Unity platform. RubyPackage fetches a ruby package from the
 * shop service on each call and does not cache it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MasterPassBonus : MasterModel
{
    public string Title { get; set; }
    public string Description { get; set; }
    public int Price { get; set; }
    public long PageId { get; set; }
    public long StartDate { get; set; }
    public long EndDate { get; set; }

    public int EffectDays { get; set; }
    //Effect
    public bool IsBattleSpeedX3 { get; set; }
    public bool IsBattleBookX5 { get; set; }
    public bool IsDungeonBonusEventPoint { get; set; }
    public float extraPercentEpt {get; set;}

    public bool IsValid => TimeHelper.CheckNowIsInTime(StartDate, EndDate);
    public string PackageCodeAdr { get; set; }
    public string PackageCodeIos { get; set; }
    public string PackageCode {
        get {
            // Every platform other than Android, including the editor and desktop players, falls
            // through to the iOS code.
            if (Application.platform == RuntimePlatform.Android)
            {
                return PackageCodeAdr;
            }
            return PackageCodeIos;
        }
    }

    public long DefaultRewardId { get; set; }

    public List<ItemByDay> OverrideRewardList { get; set; }

    public long PopupStartImageId { get; set; }
    public MasterRubyPackage RubyPackage(long rubyPackageId)
    {
        return Service<ShopService>.Instance.GetMasterRubyPackage(rubyPackageId);
    }

    public long BackgroundBuySuccess { get; set; }
    public long PopupEndImageId { get; set; }
    public long BoughtBackground { get; set; }
    public long RewardBackground { get; set; }
    public long RewardCharacterLeft { get; set; }
    public long RewardCharacterRight { get; set; }
    public int DayShowPopupStart { get; set; }
    public PassBonusTab Tab { get; set; }
}
