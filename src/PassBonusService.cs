/*
 * Keeps the client-side view of the player's pass bonus and the master pass bonus catalogue. The
 * user record is read from TempData through GetOrCreateUserPassBonus. That method creates and
 * stores an empty record when none exists and adds ReceivedRewardCount to DatesReceiveRewards;
 * every property reads through it. CheckPassBonus picks one of three callbacks from the bought,
 * ended and continue-today flags. CompleteBuyPassBonus reports a finished purchase to the server.
 * GetListRewardData and FormatReward turn master reward data into display rows and localized text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using System.Linq;

public class PassBonusService : Service<PassBonusService>
{
    /// <summary>
    /// Renders reward ranges; From 100 and To 200 become "100 - 200".
    /// </summary>
    const string NumberFormat = "{0} - {1}";

    /// <summary>
    /// Each read calls GetOrCreateUserPassBonus. Reading this property can therefore create and
    /// store a record and append to DatesReceiveRewards.
    /// </summary>
    public UserPassBonus UserPassBonus
    {
        get
        {
            return GetOrCreateUserPassBonus();
        }
    }

    public bool IsDuringPassBonus
    {
        get
        {
            if (UserPassBonus == null)
            {
                return false;
            }
            else
            {
                // Active means bought and not yet ended.
                return UserPassBonus.IsBought && !UserPassBonus.IsEnded;
            }
        }
    }

    public bool IsDuringPassBonusSpeedX3
    {
        get
        {
            if (UserPassBonus == null)
            {
                return false;
            }
            else
            {
                // The speed flag counts only while the pass is active.
                return IsDuringPassBonus && UserPassBonus.IsBattleSpeedX3;
            }
        }
    }

    public bool IsDuringPassBonusBookX5
    {
        get
        {
            if (UserPassBonus == null)
            {
                return false;
            }
            else
            {
                // The book flag counts only while the pass is active.
                return IsDuringPassBonus && UserPassBonus.IsBattleBookX5;
            }
        }
    }

    public bool IsNewRewardToShow()
    {
        var user = Service<UserInfoService>.Instance.UserInfo;
        // True when the last login-bonus time and the stored new-reward time fall on the same day,
        // as judged by TimeHelper.IsSameDay.
        if (TimeHelper.IsSameDay(user.LastReceiveLoginBonus, Service<HomeService>.Instance.NewPassBonusRewardTime))
        {
            return true;
        }
        return false;
    }

    public void SaveShowRewardToday()
    {
        // After this reset, IsNewRewardToShow compares against 0 instead of a real reward time.
        Service<HomeService>.Instance.NewPassBonusRewardTime = 0;
    }

    public MasterPassBonus GetDefaultMasterPassBonus()
    {
        // Returns the valid entry with the lowest Id, or null when none is valid.
        return GetValidPassBonuses().FirstOrDefault();
    }

    public MasterPassBonus GetMasterPassBonus(long masterId)
    {
        return DataService<long, MasterData>.Instance.Get<MasterPassBonus>(masterId);
    }

    public List<MasterPassBonus> GetValidPassBonuses()
    {
        // A fresh filtered list, sorted by ascending Id, is built on each call.
        var list = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
            .Where(x => x.IsValid)
            .OrderBy(x => x.Id).ToList();
        return list;
    }

    public MasterPassBonus GetValidPassBonusByTab(PassBonusTab tab)
    {
        // When several valid entries share a tab, the one with the lowest Id wins.
        return GetValidPassBonuses().FirstOrDefault(x => x.Tab == tab);
    }

    public int GetFirstValidTabIndex()
    {
        // Enum.GetValues returns tabs ordered by their underlying value, so the first tab with a
        // valid bonus is found.
        foreach (var tab in Enum.GetValues(typeof(PassBonusTab)))
        {
            if (GetValidPassBonusByTab((PassBonusTab)tab) != null)
            {
                // Returns the enum's numeric value. This equals a position index only if the tab
                // values run consecutively from 0.
                return (int)tab;
            }
        }
        // 0 is also returned when no tab has a valid bonus, so callers cannot tell this case from
        // a match on a tab of value 0.
        return 0;
    }

    public UserPassBonus GetOrCreateUserPassBonus()
    {
        // The user pass bonus is held as a single model in TempData; the stored instance is reused
        // on later calls.
        var userPassBonus = Service<TempData>.Instance.GetOne<UserPassBonus>();
        if (userPassBonus == null)
        {
            userPassBonus = new UserPassBonus();
            Service<TempData>.Instance.PutFakeModel<UserPassBonus>(userPassBonus, null);
        }
        // For example, ReceivedRewardCount 3 adds 3 to DatesReceiveRewards if absent. A count of 0
        // adds nothing.
        var day = userPassBonus != null ? userPassBonus.ReceivedRewardCount : 0;
        if (day > 0)
        {
            //タブが切り替える度にServer接続しない
            if (userPassBonus.DatesReceiveRewards == null)
            {
                userPassBonus.DatesReceiveRewards = new List<int>();
            }
            // The Contains check keeps repeated reads from adding the same day twice.
            if (!userPassBonus.DatesReceiveRewards.Contains(day))
            {
                userPassBonus.DatesReceiveRewards.Add(day);
            }
        }
        return userPassBonus;
    }

    public bool HasValidPassBonus
    {
        get
        {
            // The valid list is rebuilt on each read.
            return GetValidPassBonuses().Count > 0;
        }
    }

    /// <summary>
    /// Invokes exactly one callback. Not bought: show buy if any valid bonus exists, otherwise
    /// nothing to buy. Bought and ended: show buy only if a valid bonus exists and
    /// CanBuyContinueToday is true, otherwise nothing to buy. Bought and still running:
    /// callbackBought.
    /// </summary>
    public void CheckPassBonus(Action<MasterPassBonus> callbackShowBuy, Action callbackNothingToBuy, Action<MasterPassBonus> callbackBought)
    {
        var userPassBonus = GetOrCreateUserPassBonus();
        if (userPassBonus == null)
        {
            ActionUtil.Execute(callbackNothingToBuy);
        }
        else
        {
            var hasValidPassBonus = HasValidPassBonus;
            var isEnd = userPassBonus.IsEnded;
            var isBought = userPassBonus.IsBought;
            var canBuyContinue = userPassBonus.CanBuyContinueToday;
            if (!isBought)
            {
                // No PassBonus was bought
                if (hasValidPassBonus)
                {
                    // SetupForShowBuy runs first, and the callback receives Master as read after
                    // it.
                    userPassBonus.SetupForShowBuy();
                    ActionUtil.Execute(callbackShowBuy, userPassBonus.Master);
                }
                else
                {
                    ActionUtil.Execute(callbackNothingToBuy);
                }
            }
            else
            {
                // PassBonus was bought
                if (isEnd)
                {
                    // Maybe next day
                    if (hasValidPassBonus && canBuyContinue)
                    {
                        userPassBonus.SetupForShowBuy();
                        ActionUtil.Execute(callbackShowBuy, userPassBonus.Master);
                    }
                    else
                    {
                        ActionUtil.Execute(callbackNothingToBuy);
                    }
                }
                else
                {
                    ActionUtil.Execute(callbackBought, userPassBonus.Master);
                }
            }
        }
    }

    public void CompleteBuyPassBonus(long userBuyRubyId, long masterPassBonusId, Action onSuccess, Action<StatusCode> onFailed)
    {
        var request = new CompleteBuyPassBonusRequest()
        {
            userBuyRubyId = userBuyRubyId,
            masterPassBonusId = masterPassBonusId
        };
        // The request is serialized to the log before it is sent.
        Debug.Log("CompleteBuyPassBonus: " + MiniJSON.Json.Serialize(request));
        request.Request(() =>
        {
            ActionUtil.Execute(onSuccess);
        }, (code) =>
        {
            // The failure callback runs before the translated status text is logged.
            ActionUtil.Execute(onFailed, code);
            Debug.Log(ApiTranslator.TranslateStatus(code));
        });
    }

    /// <summary>
    /// Builds one row per OverrideRewardList entry whose reward package resolves; entries with a
    /// missing package produce no row. When userPassBonus is null, the list is empty.
    /// </summary>
    public List<PassBonusRewardItemData> GetListRewardData(MasterPassBonus master, bool isCurrentTabBought)
    {
        List<PassBonusRewardItemData> listData = new List<PassBonusRewardItemData>();
        var userPassBonus = GetOrCreateUserPassBonus();
        if (userPassBonus != null)
        {
            // isAtFirstDay is true while day 1 has not been received.
            var isAtFirstDay = !userPassBonus.IsReceiveDay(1); 
            var minReceivedDay = userPassBonus.GetMinReceiveDay();
            foreach (var itemByDay in master.OverrideRewardList)
            {
                // For example, with day 1 not received and minimum received day 3, days 1 and 2
                // are skipped. With a minimum of 0 or less, nothing is skipped.
                if (isAtFirstDay && minReceivedDay > 0 && itemByDay.Day < minReceivedDay)
                {
                    continue;
                }
                var rewardPackage = Service<RewardService>.Instance.GetMasterRewardPackageById(itemByDay.ItemId);
                if (rewardPackage != null)
                {
                    // A row shows as received only when the current tab is bought and that day is
                    // in the received set.
                    listData.Add(new PassBonusRewardItemData()
                    {
                        Day = itemByDay.Day,
                        RewardPackage = rewardPackage,
                        IsReceived = isCurrentTabBought && userPassBonus.IsReceiveDay(itemByDay.Day),
                    });
                }
            }
        }
        return listData;
    }


    /// <summary>
    /// info holds a name and num a count or range. Both are passed, with a unit, to the localized
    /// PassBonus_RewardFormat string. An empty info falls back to the localized "RewardType_" plus
    /// type key. A type not handled below leaves num empty.
    /// </summary>
    public static string FormatReward(MasterReward reward)
    {
        string num = string.Empty;
        string info = string.Empty;

        if (reward.Type == RewardType.Hero)
        {
            // Item-like types (Hero, Equip, Misc, SummonTicket, Ticket, Material) show Number and
            // the master item's name.
            num = reward.Number.ToString();
            var hero = Service<HeroService>.Instance.GetMasterHeroById(reward.ItemId);
            if (hero != null)
            {
                info = hero.Name;
            }
        }
        else if (reward.Type == RewardType.Equip)
        {
            num = reward.Number.ToString();
            var equip = Service<EquipService>.Instance.GetMasterEquipById(reward.ItemId);
            if (equip != null)
            {
                info = equip.Name;
            }
        }
        else if (reward.Type == RewardType.Honor)
        {
            // Currency-like types show From alone when it equals To, otherwise a "From - To"
            // range.
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Gold)
        {
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.CastleRushPoint)
        {
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Ruby || reward.Type == RewardType.BoughtRuby)
        {
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Topaz)
        {
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Stamina)
        {
            if (reward.From == reward.To)
            {
                num = reward.From.ToString();
            }
            else
            {
                num = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Misc)
        {
            num = reward.Number.ToString();
            var item = Service<MiscService>.Instance.GetMasterMiscById(reward.ItemId);
            if (item != null)
            {
                info = item.Name;
            }
        }
        else if (reward.Type == RewardType.SummonTicket)
        {
            num = reward.Number.ToString();
            var item = Service<SummonTicketService>.Instance.GetMasterSummonTicket(reward.ItemId);
            if (item != null)
            {
                info = item.Name;
            }
        }
        else if (reward.Type == RewardType.Ticket)
        {
            num = reward.Number.ToString();
            var item = Service<TicketService>.Instance.GetMasterById(reward.ItemId);
            if (item != null)
            {
                // Tickets use Title rather than Name.
                info = item.Title;
            }
        }
        else if (reward.Type == RewardType.Material)
        {
            num = reward.Number.ToString();
            var item = Service<MaterialService>.Instance.GetMasterById(reward.ItemId);
            if (item != null)
            {
                info = item.Name;
            }
        }
        else if (reward.Type == RewardType.AdditionalAvatar)
        {
            // AdditionalAvatar always shows a count of 1 and a fixed localized label.
            num = "1";
            info = Localize.Get("RewardType_AdditionalAvatar");
        }

        // Covers currency types, a missing master item and unhandled types.
        if (string.IsNullOrEmpty(info))
        {
            info = Localize.Get("RewardType_" + reward.Type);
        }

        return string.Format(Localize.Get("PassBonus_RewardFormat"), info, num, GetRewardUnitType(reward.Type));
    }

    /// <summary>
    /// Both ticket kinds use the ticket unit; every other type uses the generic unit.
    /// </summary>
    public static string GetRewardUnitType(RewardType reward)
    {
        if (reward == RewardType.Ticket || reward == RewardType.SummonTicket)
        {
            return Localize.Get("RewardUnitType_Ticket");
        }
        else
        {
            return Localize.Get("RewardUnitType_Other");
        }
    }
}
