/*
 * Keeps a set of mail badge counts in step with the stored user mail, and offers static helpers
 * that turn a reward into a mail category, an icon id, a display name or a count text. OnInit
 * subscribes to UserMail changes and builds six LocalBadgeNum entries, one per mail category plus
 * a total, then writes them with PutList. OnDataChange recounts that same list on every change
 * and, unless SkipRefeshMail has set the skip flag, first publishes a RefeshMailCommand. The mail
 * creation helpers build UserMail records whose expiry is the send time plus a duration, and store
 * them with Put. Each count and expiry check reads the whole mailbox again through GetAllMail.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;


/// <summary>
/// Implementation of MailService
/// </summary>
public class MailService : Service<MailService>
{
    /// <summary>
    /// Registers the change listener first, then builds the badge list from whatever mail is
    /// already stored, so the badges are correct before any change arrives.
    /// </summary>
    protected override void OnInit()
    {
        // The returned listener is kept so the release callback below can remove the same listener
        // when the service is released.
        EventListener mailDataChangeListener = DataService<long,UserData>.Instance.OnDataChange<UserMail>(OnDataChange);
        
        ExecuteOnRelease(() =>
            {
                DataService<long,UserData>.Instance.RemoveListener(mailDataChangeListener);
            });

        // This list is built once here and kept in the field; OnDataChange updates these same
        // objects in place and writes the list back, so it never rebuilds the entries.
        listUserBadgeNum = new List<LocalBadgeNum>();

        LocalBadgeNum honorMailBadgeNum = new LocalBadgeNum();
        // Id and Type are both set from the same enum value, so each badge's id equals its type;
        // OnDataChange casts Type back to BadgeNumType to choose which count to recompute.
        honorMailBadgeNum.Id = (long)BadgeNumType.MAIL_HONOR;
        honorMailBadgeNum.Type = (int)BadgeNumType.MAIL_HONOR;
        honorMailBadgeNum.Number = this.CountMailByType(MailItemType.Honor);
        listUserBadgeNum.Add(honorMailBadgeNum);

        LocalBadgeNum rubyMailBadgeNum = new LocalBadgeNum();
        rubyMailBadgeNum.Id = (long)BadgeNumType.MAIL_RUBY;
        rubyMailBadgeNum.Type = (int)BadgeNumType.MAIL_RUBY;
        rubyMailBadgeNum.Number = this.CountMailByType(MailItemType.Ruby);
        listUserBadgeNum.Add(rubyMailBadgeNum);

        LocalBadgeNum goldMailBadgeNum = new LocalBadgeNum();
        goldMailBadgeNum.Id = (long)BadgeNumType.MAIL_GOLD;
        goldMailBadgeNum.Type = (int)BadgeNumType.MAIL_GOLD;
        goldMailBadgeNum.Number = this.CountMailByType(MailItemType.Gold);
        listUserBadgeNum.Add(goldMailBadgeNum);

        LocalBadgeNum otherMailBadgeNum = new LocalBadgeNum();
        otherMailBadgeNum.Id = (long)BadgeNumType.MAIL_OTHER;
        otherMailBadgeNum.Type = (int)BadgeNumType.MAIL_OTHER;
        otherMailBadgeNum.Number = this.CountMailByType(MailItemType.Other);
        listUserBadgeNum.Add(otherMailBadgeNum);

        LocalBadgeNum summonMailBadgeNum = new LocalBadgeNum();
        summonMailBadgeNum.Id = (long)BadgeNumType.MAIL_SUMMON;
        summonMailBadgeNum.Type = (int)BadgeNumType.MAIL_SUMMON;
        summonMailBadgeNum.Number = this.CountMailByType(MailItemType.Summon);
        listUserBadgeNum.Add(summonMailBadgeNum);

        // GetMailTypeByReward puts every reward, null included, into one of the five categories
        // above, so the five category counts always add up to this total, e.g. 2 gold and 3 other
        // mails give MAIL_ALL 5.
        LocalBadgeNum allMailBadgeNum = new LocalBadgeNum();
        allMailBadgeNum.Id = (long)BadgeNumType.MAIL_ALL;
        allMailBadgeNum.Type = (int)BadgeNumType.MAIL_ALL;
        allMailBadgeNum.Number = this.GetAllMail().Count;
        listUserBadgeNum.Add(allMailBadgeNum);

        // Stores all six entries in one call; the completion callback is empty, so nothing waits
        // for the write.
        DataService<long, UserData>.Instance.PutList<LocalBadgeNum>(listUserBadgeNum, () => { });
    }

    private List<LocalBadgeNum> listUserBadgeNum;

    /// <summary>
    /// When true, OnDataChange stops publishing the refresh command but still recounts and stores
    /// the badges; it stays set until ResetSkipRefeshMail clears it.
    /// </summary>
    bool _skipRefeshMail;

    public void SkipRefeshMail()
    {
        _skipRefeshMail = true;
    }

    public void ResetSkipRefeshMail()
    {
        _skipRefeshMail = false;
    }

    /// <summary>
    /// Called for each UserMail change, it recounts every badge from the full mailbox rather than
    /// adjusting counts from the changed mail alone.
    /// </summary>
    public void OnDataChange(UserMail userMail)
    {
        if (!_skipRefeshMail)
        {
            uFrameKernel.Instance.Publish(new RefeshMailCommand());
        }

        // A badge whose Type matches none of the six cases below keeps its old Number, but is
        // still written back with the rest.
        foreach (LocalBadgeNum badge in listUserBadgeNum)
        {
            var badgeType = (BadgeNumType)badge.Type;
            switch (badgeType)
            {
                case BadgeNumType.MAIL_ALL:
                    badge.Number = this.GetAllMail().Count;
                    break;
                case BadgeNumType.MAIL_GOLD:
                    badge.Number = this.CountMailByType(MailItemType.Gold);
                    break;
                case BadgeNumType.MAIL_HONOR:
                    badge.Number = this.CountMailByType(MailItemType.Honor);
                    break;
                case BadgeNumType.MAIL_OTHER:
                    badge.Number = this.CountMailByType(MailItemType.Other);
                    break;
                case BadgeNumType.MAIL_RUBY:
                    badge.Number = this.CountMailByType(MailItemType.Ruby);
                    break;
                case BadgeNumType.MAIL_SUMMON:
                    badge.Number = this.CountMailByType(MailItemType.Summon);
                    break;
            }
        }

        // Writes the whole list back even if no count changed.
        DataService<long, UserData>.Instance.PutList<LocalBadgeNum>(listUserBadgeNum, () => { });
    }

    /// <summary>
    /// Maps the five category badge types to their mail category; any other value, MAIL_ALL
    /// included, falls to the default and yields Honor.
    /// </summary>
    MailItemType ConvertBadgeNumTypeToMailItemType(BadgeNumType badgeNumType)
    {
        switch (badgeNumType)
        {
            case BadgeNumType.MAIL_HONOR:
                return MailItemType.Honor;
            case BadgeNumType.MAIL_GOLD:
                return MailItemType.Gold;
            case BadgeNumType.MAIL_RUBY:
                return MailItemType.Ruby;
            case BadgeNumType.MAIL_SUMMON:
                return MailItemType.Summon;
            case BadgeNumType.MAIL_OTHER:
                return MailItemType.Other;
            default:
                return MailItemType.Honor;
        }
    }

    /// <summary>
    /// A null reward counts as Other. Only Gold, Ruby and BoughtRuby, Honor and SummonTicket get
    /// their own category; every other reward type, including types with no case here, ends up as
    /// Other.
    /// </summary>
    public static MailItemType GetMailTypeByReward(MasterReward reward)
    {
        if (reward == null)
        {
            return MailItemType.Other;
        }
        switch (reward.Type)
        {
            case RewardType.Equip:
                {
                    return MailItemType.Other;
                }
            case RewardType.Hero:
                {
                    return MailItemType.Other;
                }
            case RewardType.Misc:
                {
                    return MailItemType.Other;
                }
            case RewardType.Gold:
                {
                    return MailItemType.Gold;
                }
            case RewardType.Ruby:
            case RewardType.BoughtRuby:
                {
                    return MailItemType.Ruby;
                }
            case RewardType.Honor:
                {
                    return MailItemType.Honor;
                }
            case RewardType.SummonTicket:
                {
                    return MailItemType.Summon;
                }
            case RewardType.Topaz:
                {
                    return MailItemType.Other;
                }
            case RewardType.Stamina:
                {
                    return MailItemType.Other;
                }
            default:
                {
                    return MailItemType.Other;
                }
        }
    }

    /// <summary>
    /// Currency-like types resolve to a named image in the resource config. Item types read the
    /// owned object in reward.Reward and return its master's icon. Any type without a case, or a
    /// null owned object, returns 0.
    /// </summary>
    public static long GetRewardIconIdByRecieveReward(RecieveReward reward)
    {
        var resource = Service<MasterSettingService>.Instance.GetResourceConfig();
        switch (reward.Type)
        {
            case RewardType.Gold:
                {
                    return resource.GetImage("Gold");
                }
            case RewardType.Ruby:
            case RewardType.BoughtRuby:
                {
                    return resource.GetImage("Ruby");
                }
            case RewardType.Topaz:
                {
                    return resource.GetImage("Topaz");
                }
            case RewardType.Honor:
                {
                    return resource.GetImage("Honor");
                }
            case RewardType.Stamina:
                {
                    return resource.GetImage("Stamina");
                }
            case RewardType.CastleRushPoint:
                {
                    return resource.GetImage("CastlePoint");
                }
            case RewardType.SummonTicket:
                {
                    return resource.GetImage("SummonTicket");
                }
            case RewardType.Equip:
                {
                    // This is a direct cast, so Reward must hold a UserEquip for this type; the
                    // same holds for each item case below with its own user type.
                    var equip = (UserEquip)reward.Reward;
                    if (equip != null)
                    {
                        return equip.Master.IconId;
                    }
                    break;
                }
            case RewardType.Hero:
                {
                    var hero = (UserHero)reward.Reward;
                    if (hero != null)
                    {
                        return hero.Master.MasterHeroIcon;
                    }
                    break;
                }
            case RewardType.Misc:
                {
                    var misc = (UserMisc)reward.Reward;
                    if (misc != null)
                    {
                        return misc.Master.IconId;
                    }
                    break;
                }
            case RewardType.Material:
                {
                    var material = (UserMaterial)reward.Reward;
                    if (material != null)
                    {
                        return material.Master.IconId;
                    }
                    break;
                }
            case RewardType.Ticket:
                {
                    var material = (UserTicket)reward.Reward;
                    if (material != null)
                    {
                        return material.Master.Icon;
                    }
                    break;
                }
            case RewardType.AdditionalAvatar:
                {
                    var avatar = (UserHeroSkin)reward.Reward;
                    if (avatar != null)
                    {
                        // The skin icon comes from a master data lookup by MasterHeroSkinId; if
                        // either the owned skin or the master record is null the method returns 0.
                        var master = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(avatar.MasterHeroSkinId);
                        if (master != null)
                        {
                            return master.SkinIcon;
                        }
                    }
                    break;
                }
        }
        return 0;
    }

    /// <summary>
    /// True when at least one UserMail is stored, expired mail included, since no expiry check is
    /// made.
    /// </summary>
    public bool AnyMailExist()
    {
        var allMail = DataService<long,UserData>.Instance.GetAll<UserMail>();
        if (allMail.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shares the currency image mapping with the method above, but resolves item types by
    /// reward.ItemId through master data or the matching service, and adds RewardPackage. A type
    /// without a case, or an id with no master record, returns 0.
    /// </summary>
    public static long GetRewardIconId(MasterReward reward)
    {
        var resource = Service<MasterSettingService>.Instance.GetResourceConfig();
        switch (reward.Type)
        {
            case RewardType.Gold:
                {
                    return resource.GetImage("Gold");
                }
            case RewardType.Ruby:
            case RewardType.BoughtRuby:
                {
                    return resource.GetImage("Ruby");
                }
            case RewardType.Topaz:
                {
                    return resource.GetImage("Topaz");
                }
            case RewardType.Honor:
                {
                    return resource.GetImage("Honor");
                }
            case RewardType.Stamina:
                {
                    return resource.GetImage("Stamina");
                }
            case RewardType.CastleRushPoint:
                {
                    return resource.GetImage("CastlePoint");
                }
            case RewardType.SummonTicket:
                {
                    return resource.GetImage("SummonTicket");
                }
            case RewardType.Equip:
                {
                    var master = DataService<long, MasterData>.Instance.Get<MasterEquip>(reward.ItemId);
                    if (master != null)
                    {
                        return master.IconId;
                    }
                    break;
                }
            case RewardType.Hero:
                {
                    var master = DataService<long, MasterData>.Instance.Get<MasterHero>(reward.ItemId);
                    if (master != null)
                    {
                        return master.MasterHeroIcon;
                    }
                    break;
                }
            case RewardType.Misc:
                {
                    var master = DataService<long, MasterData>.Instance.Get<MasterMisc>(reward.ItemId);
                    if (master != null)
                    {
                        return master.IconId;
                    }
                    break;
                }
            case RewardType.Material:
                {
                    var master = Service<MaterialService>.Instance.GetMasterById(reward.ItemId);
                    if (master != null)
                    {
                        return master.IconId;
                    }
                    break;
                }
            case RewardType.Ticket:
                {
                    var master = Service<TicketService>.Instance.GetMasterById(reward.ItemId);
                    if (master != null)
                    {
                        return master.Icon;
                    }
                    break;
                }
            case RewardType.RewardPackage:
                {
                    var master = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(reward.ItemId);
                    if (master != null)
                    {
                        return master.Icon;
                    }
                    break;
                }
            case RewardType.AdditionalAvatar:
                {
                    var master = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(reward.ItemId);
                    if (master != null)
                    {
                        return master.SkinIcon;
                    }
                    break;
                }
        }
        return 0;
    }

    /// <summary>
    /// Range-valued types draw a random amount; every other type returns the fixed Number.
    /// BoughtRuby is not in this list, so it uses Number even though Ruby draws from the range.
    /// </summary>
    public static int GetRewardNum(MasterReward reward)
    {
        if (reward.Type == RewardType.Gold
            || reward.Type == RewardType.Honor
            || reward.Type == RewardType.Ruby
            || reward.Type == RewardType.Topaz
            || reward.Type == RewardType.Stamina
            || reward.Type == RewardType.CastleRushPoint)
        {
            // The int overload of UnityEngine.Random.Range excludes its upper bound, hence the +1;
            // From 100 and To 200 yield any value from 100 to 200 inclusive.
            return UnityEngine.Random.Range(reward.From, reward.To + 1);
        }
        return reward.Number;
    }

    /// <summary>
    /// Builds a "×n" text from the received value. For currency-like types the whole Reward object
    /// is formatted with ToString, while Misc, Ticket and Material read their quantity fields. Any
    /// other type shows "×1".
    /// </summary>
    public static string GetRewardNumToTextByRecieveReward(RecieveReward reward)
    {
        if (reward.Type == RewardType.Gold
            || reward.Type == RewardType.Honor
            || reward.Type == RewardType.Ruby
            || reward.Type == RewardType.Topaz
            || reward.Type == RewardType.Stamina
            || reward.Type == RewardType.CastleRushPoint)

        {
            return string.Format("×{0}", reward.Reward.ToString());
        }

        else if (reward.Type == RewardType.Misc)
        {
            // Direct casts here and for Ticket, so Reward must hold that type; Material instead
            // uses as, and any other object gives an empty string.
            UserMisc misc = (UserMisc)reward.Reward;
            return string.Format("×{0}", misc.Quantity);
        }
        else if (reward.Type == RewardType.Ticket)
        {
            return String.Format("×{0}", ((UserTicket)reward.Reward).Number);
        }
        else if (reward.Type == RewardType.Material)
        {
            var userMat = reward.Reward as UserMaterial;
            if (userMat != null)
                return String.Format("×{0}", userMat.Quantity);

            return String.Empty;
        }

        return string.Format("×{0}", 1);
    }

    /// <summary>
    /// Unlike the received variant, this adds a leading space and spaces around the sign and shows
    /// ranges: From 50 and To 50 give " × 50", From 50 and To 100 give " × 50-100". Non-range types
    /// show Number.
    /// </summary>
    public static string GetRewardNumToText(MasterReward reward)
    {
        if (reward.Type == RewardType.Gold
            || reward.Type == RewardType.Honor
            || reward.Type == RewardType.Ruby
            || reward.Type == RewardType.Topaz
            || reward.Type == RewardType.Stamina
            || reward.Type == RewardType.CastleRushPoint)
        {
            if (reward.From == reward.To)
            {
                return string.Format(" × {0}", reward.From);
            }
            else
            {
                return string.Format(" × {0}-{1}", reward.From, reward.To);
            }
        }
        return string.Format(" × {0}", reward.Number);
    }

    /// <summary>
    /// Produces the mail line from three parts: a name, a count and a unit. Item types use Number
    /// as the count and take the name from their master record. Range types show From alone when
    /// From equals To, or the NumberFormat range, and leave the name empty. A type with no branch
    /// leaves both parts empty.
    /// </summary>
    public static string FormatRewardInMail(MasterReward reward)
    {
        string rewardNum = string.Empty;
        string rewardName = string.Empty;
        if (reward.Type == RewardType.Hero)
        {
            rewardNum = reward.Number.ToString();
            MasterHero hero = Service<HeroService>.Instance.GetMasterHeroById(reward.ItemId);
            if (hero != null)
            {
                rewardName = hero.Name;
            }
        }
        else if (reward.Type == RewardType.Equip)
        {
            rewardNum = reward.Number.ToString();
            MasterEquip equip = Service<EquipService>.Instance.GetMasterEquipById(reward.ItemId);
            if (equip != null)
            {
                rewardName = equip.Name;
            }
        }
        else if (reward.Type == RewardType.Honor)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Gold)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.CastleRushPoint)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Ruby || reward.Type == RewardType.BoughtRuby)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                
			  rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Topaz)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Stamina)
        {
            if (reward.From == reward.To)
            {
                rewardNum = reward.From.ToString();
            }
            else
            {
                rewardNum = string.Format(NumberFormat, reward.From, reward.To);
            }
        }
        else if (reward.Type == RewardType.Misc)
        {
            rewardNum = reward.Number.ToString();
            MasterMisc misc = Service<MiscService>.Instance.GetMasterMiscById(reward.ItemId);
            if (misc != null)
            {
                rewardName = misc.Name;
            }
        }
        else if (reward.Type == RewardType.SummonTicket)
        {
            rewardNum = reward.Number.ToString();
            MasterSummonTicket misc = Service<SummonTicketService>.Instance.GetMasterSummonTicket(reward.ItemId);
            if (misc != null)
            {
                rewardName = misc.Name;
            }
        }
        else if (reward.Type == RewardType.Ticket)
        {
            rewardNum = reward.Number.ToString();
            MasterTicket ticket = Service<TicketService>.Instance.GetMasterById(reward.ItemId);
            if (ticket != null)
            {
                rewardName = ticket.Title;
            }
        }
        else if (reward.Type == RewardType.Material)
        {
            rewardNum = reward.Number.ToString();
            MasterMaterial material = Service<MaterialService>.Instance.GetMasterById(reward.ItemId);
            if (material != null)
            {
                rewardName = material.Name;
            }
        }
        else if (reward.Type == RewardType.AdditionalAvatar)
        {
            // The avatar reward always shows a count of 1 with a localized name, with no master
            // lookup.
            rewardNum = "1";
            rewardName = Localize.Get("RewardType_AdditionalAvatar");
        }

        // Covers currency types and item ids with no master record; a Gold reward, for example,
        // looks up the key "RewardType_Gold".
        if (string.IsNullOrEmpty(rewardName))
        {
            rewardName = Localize.Get("RewardType_" + reward.Type);
        }

        // The localized template receives name, count and unit in that order.
        return string.Format(Localize.Get("MailItem_RewardFormat"), rewardName, rewardNum, GetRewardUnitType(reward.Type));
    }

    /// <summary>
    /// Uses the same master lookups as FormatRewardInMail but without a count. AdditionalAvatar and
    /// the currency types have no branch, so they fall back to the key built from the type, e.g.
    /// "RewardType_AdditionalAvatar".
    /// </summary>
    public static string GetRewardName(MasterReward reward)
    {
        string rewardName = string.Empty;
        if (reward.Type == RewardType.Hero)
        {
            MasterHero hero = Service<HeroService>.Instance.GetMasterHeroById(reward.ItemId);
            if (hero != null)
            {
                rewardName = hero.Name;
            }
        }
        else if (reward.Type == RewardType.Equip)
        {
            MasterEquip equip = Service<EquipService>.Instance.GetMasterEquipById(reward.ItemId);
            if (equip != null)
            {
                rewardName = equip.Name;
            }
        }
        else if (reward.Type == RewardType.Misc)
        {
            MasterMisc misc = Service<MiscService>.Instance.GetMasterMiscById(reward.ItemId);
            if (misc != null)
            {
                rewardName = misc.Name;
            }
        }
        else if (reward.Type == RewardType.SummonTicket)
        {
            MasterSummonTicket misc = Service<SummonTicketService>.Instance.GetMasterSummonTicket(reward.ItemId);
            if (misc != null)
            {
                rewardName = misc.Name;
            }
        }
        else if (reward.Type == RewardType.Ticket)
        {
            MasterTicket ticket = Service<TicketService>.Instance.GetMasterById(reward.ItemId);
            if (ticket != null)
            {
                rewardName = ticket.Title;
            }
        }
        else if (reward.Type == RewardType.Material)
        {
            MasterMaterial material = Service<MaterialService>.Instance.GetMasterById(reward.ItemId);
            if (material != null)
            {
                rewardName = material.Name;
            }
        }
        if (string.IsNullOrEmpty(rewardName))
        {
            rewardName = Localize.Get("RewardType_" + reward.Type);
        }

        return rewardName;
    }

    /// <summary>
    /// The key is "Sender_" followed by the enum name, and the localized text is passed through
    /// string.Format with no arguments.
    /// </summary>
    public static string GetSenderName(MailSenderType type)
    {
        string key = "Sender_" + type;
        return string.Format(Localize.Get(key));
    }

    /// <summary>
    /// Ticket and SummonTicket share the ticket unit; every other reward type, currencies and items
    /// alike, uses the other unit.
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

    /// <summary>
    /// The sender avatar is always the "Commander" image, and no expiry is passed, so the mail gets
    /// the default save time before it is stored.
    /// </summary>
    public void CreateMailByReward(long id, MasterReward reward, MailSenderType senderType, string senderName)
    {
        var resource = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
        long senderAvatarId = resource.GetImage("Commander");
        UserMail mail = this.CreateMailByRewardWithoutSave(id, reward, senderType, senderName, senderAvatarId);
        this.AddMailToMailBox(mail);
    }

    /// <summary>
    /// timeExpire is a duration added to the send time, not an absolute time, and 0 selects the
    /// default; a send time of 1000 with timeExpire 3600 gives ExpireTime 4600. The mail is only
    /// built, not stored, and its subject is always empty.
    /// </summary>
    public UserMail CreateMailByRewardWithoutSave(long id, MasterReward reward, MailSenderType senderType, string senderName, long senderAvatarId, long timeExpire = 0)
    {
        long timeSave;
        if (timeExpire == 0)
        {
            timeSave = GameDefine.DefaultMailSaveTime;
        }
        else
        {
            timeSave = timeExpire;
        }
        var mail = new UserMail();
        mail.Id = id;
        mail.SenderType = senderType;
        mail.SenderName = senderName;
        mail.SenderAvatarId = senderAvatarId;
        mail.Subject = string.Empty;
        mail.Reward = reward;
        mail.SendTime = TimeHelper.CurrentTimeStamp();
        mail.ExpireTime = mail.SendTime + timeSave;

        return mail;
    }

    public void CreateMailByRewardPackage(long id, MasterRewardPackage package, MailSenderType senderType, string senderName)
    {
        // Every reward in the package becomes its own mail, with ids counting up from id, so each
        // one is stored with Put under its own id.
        List<MasterReward> rewards = Service<RewardService>.Instance.GetMasterRewardsFromPackage(package.Id);
        // Ids are consumed in reward order, so a package of three rewards created with id 10 uses
        // ids 10, 11 and 12; an empty package creates no mail.
        foreach (var reward in rewards)
        {
            this.CreateMailByReward(id++, reward, senderType, senderName);
        }
    }

    /// <summary>
    /// Reads the full mailbox on each call and classifies each mail through GetMailTypeByReward, so
    /// mail with a null reward counts under Other.
    /// </summary>
    public int CountMailByType(MailItemType type)
    {
        int count = 0;
        List<UserMail> mails = this.GetAllMail();
        foreach (UserMail mail in mails)
        {
            if (GetMailTypeByReward(mail.Reward) == type)
            {
                count = count + 1;
            }
        }
        return count;
    }

    public List<UserMail> GetAllMail()
    {
        return DataService<long, UserData>.Instance.GetAll<UserMail>();
    }

    /// <summary>
    /// A null mail is ignored; otherwise it is stored with an empty completion callback.
    /// </summary>
    public void AddMailToMailBox(UserMail mail)
    {
        if (mail != null)
        {
            DataService<long, UserData>.Instance.Put<UserMail>(mail, () => { });
        }
    }

    /// <summary>
    /// onSucess runs inside the delete completion callback, and only when one was passed.
    /// </summary>
    public void DeleteMail(long id, Action onSucess=null)
    {
        DataService<long, UserData>.Instance.Delete<UserMail>(id, () =>
        {
            if (onSucess != null)
            {
                onSucess();
            }
        });
    }

    /// <summary>
    /// Returns the total number of stored mails, the same value as the MAIL_ALL badge, with no
    /// filter for new or read state.
    /// </summary>
    public int CountNewMail()
    {
        return this.GetAllMail().Count;
    }

    /// <summary>
    /// Returns a new list of the expired mails in mailbox order; nothing is deleted.
    /// </summary>
    public List<UserMail> GetMailsExpire()
    {
        var listMailExpire = new List<UserMail>();
        List<UserMail> mails = this.GetAllMail();
        foreach (var mail in mails)
        {
            if (IsMailExpire(mail))
            {
                listMailExpire.Add(mail);
            }
        }
        return listMailExpire;
    }

	/// <summary>
	/// Only sends the request with the loading indicator turned off; callBack runs from the
	/// response handler, and this method removes no local mail itself.
	/// </summary>
	public void RequestServerDeleteExpiredMail(Action callBack = null)
    {
        DeleteExpiredMailRequest req = new DeleteExpiredMailRequest();
        req.SetDisableLoading(true);

        req.Request<DeleteExpiredMailRespone>(
        (DeleteExpiredMailRespone respone) =>
        {
            if (callBack != null)
                callBack();

        }, null);

    }

    public bool IsMailExpire(UserMail mail)
    {
        // A mail whose ExpireTime equals the current timestamp already counts as expired:
        // ExpireTime 4600 at time 4600 gives 0, which returns true.
        long totalExpireTime = mail.ExpireTime - TimeHelper.CurrentTimeStamp();
        if (totalExpireTime > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Walks the list taken before any delete starts and deletes each expired mail by id with no
    /// completion callback.
    /// </summary>
    public void DeleteMailExpire()
    {
        List<UserMail> mails = this.GetAllMail();
        foreach (var mail in mails)
        {
            if (IsMailExpire(mail))
            {
                this.DeleteMail(mail.Id,null);
            }
        }
    }
    /// <summary>
    /// Range text for FormatRewardInMail, e.g. From 10 and To 20 become "10 - 20".
    /// </summary>
    private const string NumberFormat = "{0} - {1}";
}
