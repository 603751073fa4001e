/*
 * Reads the one guerrilla shop master record and the player's per-item user records to decide
 * whether the sale is running, what hero, story, line and items it shows, and whether an item can
 * be bought. Timing checks compare the master's StartTime and EndTime with the current timestamp.
 * Per-item queries all go through GetUserShopItem and fall back to defaults when the player has no
 * record for an item. The story's read state is kept in settings as the StartTime of the event
 * last marked read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class GuerrillaShopService : Service<GuerrillaShopService>
{
    /// <summary>
    /// True only while the current time is strictly between StartTime and EndTime; false when there
    /// is no master record.
    /// </summary>
    public bool IsAvailable()
    {
        MasterGuerrillaShop masterData = DataService<long, MasterData>.Instance.GetOne<MasterGuerrillaShop>();
        var now = TimeUtil.CurrentTimeStamp();
        return masterData != null && masterData.StartTime < now && now < masterData.EndTime;
    }

    /// <summary>
    /// Outside the sale window this gives a zero span. Inside it, EndTime minus now is read as
    /// milliseconds.
    /// </summary>
    private TimeSpan GetRemainTime()
    {
        if (IsAvailable())
        {
            MasterGuerrillaShop masterData = GetSetting();
            var now = TimeUtil.CurrentTimeStamp();
            return TimeSpan.FromMilliseconds(masterData.EndTime - now);
        }
        return new TimeSpan();
    }

    // 時間
    public string GetRemainTime(string prefix)
    {
        // Under one minute only seconds are shown, so 45 s left gives prefix+"45秒", and a closed
        // sale gives prefix+"00秒"; otherwise hours and minutes are shown, so 90 minutes gives
        // prefix+"01:30".
        TimeSpan remainTimeSpan = GetRemainTime();
        if (remainTimeSpan.TotalMinutes < 1)
        {
            return string.Format("{0}{1,0:00}秒", prefix, remainTimeSpan.Seconds);
        }
        else
        {
            // Total hours, not the Hours component, so several days still show as one hour count,
            // capped at 999.
            int hour = Mathf.Clamp((int)remainTimeSpan.TotalHours, 0, 999);
            return string.Format("{0}{1,0:00}:{2,0:00}", prefix, hour, remainTimeSpan.Minutes);
        }
    }
    // ゲリラセールで使用するヒーロー情報
    public MasterSkinAvatar GetGuerrillaHero()
    {
        MasterGuerrillaShop masterData = GetSetting();

        // With no master record, a new empty avatar is returned instead of null.
        return masterData != null ? masterData.Avatar : new MasterSkinAvatar();
    }

    // ゲリラセールで使用するストーリー
    public long GetGuerrillaStory()
    {
        MasterGuerrillaShop masterData = GetSetting();
        // Zero stands for no story when there is no master record.
        return masterData != null ? masterData.Story : 0;
    }

    private MasterGuerrillaShop GetSetting()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterGuerrillaShop>();
    }
    // キャラのセリフ
    public string GetHeroText()
    {
        // The list is seeded with an empty entry, so it is never empty and the random pick below
        // always has a valid index; the empty line can itself be chosen.
        List<string> listMessage = new List<string>() {
            String.Empty
        };
        MasterGuerrillaShop masterData = GetSetting();
        // Messages are only collected when both the master record and its CharacterSerif are
        // present; empty messages are skipped.
        if (masterData != null && masterData.CharacterSerif != null)
        {
            foreach (var item in masterData.Serifs)
            {
                if(!String.IsNullOrEmpty(item.Message))
                {
                    listMessage.Add(item.Message);
                }   
            }
        }
        // The integer overload of Range excludes the upper bound, so index stays within
        // 0..Count-1.
        var index = UnityEngine.Random.Range(0, listMessage.Count);

        return listMessage[index];
    }

    public List<GuerrillaShopItemData> GetListItem()
    {
        List<GuerrillaShopItemData> listItemGuerrilla = new List<GuerrillaShopItemData>();
        MasterGuerrillaShop masterData = GetSetting();

        if (masterData != null)
        {
            // Items come out in ascending Priority order; items whose user record marks them
            // invalid are dropped.
            foreach (var item in masterData.ListShopItem.OrderBy(x => x.Priority))
            {
                if (IsValid(item))
                {
                    if (item.IsMoney())
                    {
                        // Real-money items are listed only when they carry a package code.
                        if(!string.IsNullOrEmpty(item.PackageCode))
                            listItemGuerrilla.Add(new GuerrillaShopItemData { Item = item });
                    }
                    else
                        listItemGuerrilla.Add(new GuerrillaShopItemData { Item = item });
                }
            }
        }

        return listItemGuerrilla;
    }

    private bool IsValid(MasterGuerrillaShopItem item)
    {
        UserGuerrillaShopItem userItem = GetUserShopItem(item.Id);
        // With no user record the item counts as valid, and CanBuy below treats it as buyable.
        if (userItem != null) return userItem.IsValid;

        return true;
    }

    public bool CanBuy(MasterGuerrillaShopItem item)
    {
        UserGuerrillaShopItem userItem = GetUserShopItem(item.Id);
        if (userItem != null) return userItem.CanBuy;

        return true;
    }

    public bool IsLimitDaily(MasterGuerrillaShopItem item)
    {
        UserGuerrillaShopItem userItem = GetUserShopItem(item.Id);
        // The limit flags default to false, and the bought count to 0, when there is no record.
        return userItem != null && userItem.IsLimitDaily;
    }

    public bool IsLimitMonthly(MasterGuerrillaShopItem item)
    {
        UserGuerrillaShopItem userItem = GetUserShopItem(item.Id);
        return userItem != null && userItem.IsLimitMonthly;
    }

    public int GetBoughtTimes(MasterGuerrillaShopItem item)
    {
        UserGuerrillaShopItem userItem = GetUserShopItem(item.Id);
        return userItem != null ? userItem.BoughtTimes : 0;
    }

    public void BuyShopItem(MasterGuerrillaShopItem item, Action onSuccess)
    {
        GuerrillaShopBuyRequest request = new GuerrillaShopBuyRequest();
        request.ItemId = item.Id;
        // The success callback is handed to the request and is not called here.
        request.Request(onSuccess);
    }

    private UserGuerrillaShopItem GetUserShopItem(long masterId)
    {
        // Scans every user shop record and takes the first one whose MasterId matches; null if
        // none does.
        UserGuerrillaShopItem item = DataService<long, UserData>.Instance.GetAll<UserGuerrillaShopItem>().FirstOrDefault(x => x.MasterId == masterId);

        return item;
    }

    /// <summary>
    /// Picks the first positive price in the order Ruby, Gold, Honor, Topaz, CastlePoint, so Ruby 0
    /// and Gold 500 gives (Gold, 500).
    /// </summary>
    public KeyValuePair<CurrencyType, int> OnePrice(MasterGuerrillaShopItem item)
    {
        if (item.RubyPrice > 0)
        {
            return new KeyValuePair<CurrencyType, int>(CurrencyType.Ruby, item.RubyPrice);
        }
        else if (item.GoldPrice > 0)
        {
            return new KeyValuePair<CurrencyType, int>(CurrencyType.Gold, item.GoldPrice);
        }
        else if (item.HonorPrice > 0)
        {
            return new KeyValuePair<CurrencyType, int>(CurrencyType.Honor, item.HonorPrice);
        }
        else if (item.TopazPrice > 0)
        {
            return new KeyValuePair<CurrencyType, int>(CurrencyType.Topaz, item.TopazPrice);
        }
        else if (item.CRPointPrice > 0)
        {
            return new KeyValuePair<CurrencyType, int>(CurrencyType.CastlePoint, item.CRPointPrice);
        }
        // When no price is positive, Ruby is returned with its non-positive price.
        return new KeyValuePair<CurrencyType, int>(CurrencyType.Ruby, item.RubyPrice);
    }

    /// <summary>
    /// Each currency is checked on its own, so several can be returned; an empty list means the
    /// player can pay every listed price.
    /// </summary>
    public List<CurrencyType> LackOfMoneys(MasterGuerrillaShopItem item)
    {
        List<CurrencyType> lackList = new List<CurrencyType>();
        UserMoney userMoney = UserMoneyService.Instance.GetUserMoney();

        if (item.GoldPrice > 0 && item.GoldPrice > userMoney.Gold)
        {
            lackList.Add(CurrencyType.Gold);
        }

        if (item.HonorPrice > 0 && item.HonorPrice > userMoney.Honor)
        {
            lackList.Add(CurrencyType.Honor);
        }
        //check only Ruby or BoughtRuby
        if (item.RubyPrice > 0)
        {
            // Items that require bought ruby are checked only against BoughtRuby, and are reported
            // as short of that currency.
            if (item.MustUseBoughtRuby)
            {
                if (item.RubyPrice > userMoney.BoughtRuby)
                {
                    lackList.Add(CurrencyType.BoughtRuby);
                }
            }
            else
            {
                if (item.RubyPrice > userMoney.Ruby)
                {
                    lackList.Add(CurrencyType.Ruby);
                }
            }
        }

        if (item.TopazPrice > 0 && item.TopazPrice > userMoney.Topaz)
        {
            lackList.Add(CurrencyType.Topaz);
        }

        if (item.CRPointPrice > 0 && item.CRPointPrice > userMoney.CastleRushPoint)
        {
            lackList.Add(CurrencyType.CastlePoint);
        }

        return lackList;
    }

    // ゲリラストーリー既読時間を更新する
    public void UpdateGuerrillaStoryTime()
    {
        var masterData = GetSetting();
        if (masterData != null)
        {
            SettingService.Instance.UpdateSetting(s =>
            {
                // The event's StartTime is stored as the read marker, which CanShowGuerrillaStory
                // compares against.
                s.ShowGuerrillaStoryTime = masterData.StartTime;
            });
        }
    }

    public bool CanShowGuerrillaStory()
    {
        MasterGuerrillaShop masterData = GetSetting();
        if (masterData != null)
        {
            var setting = SettingService.Instance.GetSetting();
            // The story shows again whenever a sale with a different StartTime is configured,
            // until UpdateGuerrillaStoryTime is called.
            if (setting.ShowGuerrillaStoryTime != masterData.StartTime)
            {
                return true;
            }
        }
        return false;
    }

    public void BuyIAPSuccess(MasterGuerrillaShopItem item, Action onSuccess = null)
    {
        // Only shows a localized success message, which runs onSuccess when it finishes.
        RequestHelper.ShowMessage(Localize.Get("BuySuccess"), onSuccess);
    }
}
