using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Rewards: the reward packages of the master data, the rewards a response reports, their names,
/// their sounds, and the rewards put in the user's mail box.
/// </summary>
public class RewardService : Service<RewardService>
{
    public MasterRewardPackage GetMasterRewardPackageById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(id);
    }

    /// <summary>
    /// The rewards of a package; an unknown package or one without rewards gives an empty list.
    /// </summary>
    public List<MasterReward> GetMasterRewardsFromPackage(long packageId)
    {
        MasterRewardPackage package = GetMasterRewardPackageById(packageId);
        if (package == null || package.Rewards == null)
        {
            return new List<MasterReward>();
        }
        return package.Rewards;
    }

    /// <summary>
    /// The heroes, equips and skins a response put in the user data, each as a reward holding the
    /// object. Items counted by quantity (misc, materials, tickets) come in as their new totals, so
    /// they are left to QuantityData, and money to ParseUserMoneyDelta.
    /// </summary>
    public List<RecieveReward> ParseRewardFromServer(Dictionary<Type, List<object>> putData)
    {
        var rewards = new List<RecieveReward>();
        if (putData == null)
        {
            return rewards;
        }
        AddRewards(rewards, putData, typeof(UserHero), RewardType.Hero);
        AddRewards(rewards, putData, typeof(UserEquip), RewardType.Equip);
        AddRewards(rewards, putData, typeof(UserHeroSkin), RewardType.AdditionalAvatar);
        return rewards;
    }

    private static void AddRewards(List<RecieveReward> rewards, Dictionary<Type, List<object>> putData, Type type, RewardType rewardType)
    {
        List<object> objects;
        if (putData.TryGetValue(type, out objects))
        {
            foreach (object obj in objects)
            {
                rewards.Add(new RecieveReward(rewardType, obj));
            }
        }
    }

    /// <summary>
    /// Each currency the user gained, as a reward holding the amount; losses and unchanged
    /// currencies give none.
    /// </summary>
    public List<RecieveReward> ParseUserMoneyDelta(UserMoney delta)
    {
        var rewards = new List<RecieveReward>();
        if (delta == null)
        {
            return rewards;
        }
        if (delta.Gold > 0)
        {
            rewards.Add(new RecieveReward(RewardType.Gold, delta.Gold));
        }
        if (delta.Ruby > 0)
        {
            rewards.Add(new RecieveReward(RewardType.Ruby, delta.Ruby));
        }
        if (delta.Topaz > 0)
        {
            rewards.Add(new RecieveReward(RewardType.Topaz, delta.Topaz));
        }
        if (delta.Honor > 0)
        {
            rewards.Add(new RecieveReward(RewardType.Honor, delta.Honor));
        }
        if (delta.CastleRushPoint > 0)
        {
            rewards.Add(new RecieveReward(RewardType.CastleRushPoint, delta.CastleRushPoint));
        }
        return rewards;
    }

    /// <summary>
    /// The name of the reward's object (hero, equip, misc, material, ticket or skin); currencies and
    /// objects with no master take the localized name of the reward type.
    /// </summary>
    public string GetFullRewardNameByRecieveReward(RecieveReward reward)
    {
        string rewardName = string.Empty;
        switch (reward.Type)
        {
            case RewardType.Hero:
                var hero = reward.Reward as UserHero;
                if (hero != null && hero.Master != null)
                {
                    rewardName = hero.Master.Name;
                }
                break;
            case RewardType.Equip:
                var equip = reward.Reward as UserEquip;
                if (equip != null && equip.Master != null)
                {
                    rewardName = equip.Master.Name;
                }
                break;
            case RewardType.Misc:
                var misc = reward.Reward as UserMisc;
                if (misc != null && misc.Master != null)
                {
                    rewardName = misc.Master.Name;
                }
                break;
            case RewardType.Material:
                var material = reward.Reward as UserMaterial;
                if (material != null && material.Master != null)
                {
                    rewardName = material.Master.Name;
                }
                break;
            case RewardType.Ticket:
                var ticket = reward.Reward as UserTicket;
                if (ticket != null && ticket.Master != null)
                {
                    rewardName = ticket.Master.Title;
                }
                break;
            case RewardType.AdditionalAvatar:
                var skin = reward.Reward as UserHeroSkin;
                if (skin != null && skin.MasterHeroSkin != null)
                {
                    rewardName = skin.MasterHeroSkin.Name;
                }
                break;
        }
        if (string.IsNullOrEmpty(rewardName))
        {
            rewardName = Localize.Get("RewardType_" + reward.Type);
        }
        return rewardName;
    }

    /// <summary>
    /// Plays the sound of a money reward about to be claimed: gold or ruby. Other rewards have none.
    /// </summary>
    public void EnableRewardSound(MasterReward reward)
    {
        if (reward == null)
        {
            return;
        }
        if (reward.Type == RewardType.Gold)
        {
            AudioManager.Instance.PlaySoundEffectByKey(GameDefine.SOUND_REWARD_GOLD);
        }
        else if (reward.Type == RewardType.Ruby || reward.Type == RewardType.BoughtRuby)
        {
            AudioManager.Instance.PlaySoundEffectByKey(GameDefine.SOUND_REWARD_RUBY);
        }
    }

    /// <summary>
    /// Puts the castle rush points in the user's mail box, from the given sender.
    /// </summary>
    public void SendCastleRushPoint(int point, MailSenderType senderType, string senderName)
    {
        var reward = new MasterReward { Type = RewardType.CastleRushPoint, Number = point };
        Service<MailService>.Instance.CreateMailByReward(NewUserId<UserMail>(), reward, senderType, senderName);
    }

    /// <summary>
    /// Puts one summon ticket in the user's mail box, from the given sender.
    /// </summary>
    public void SendSummonTicket(long ticketId, MailSenderType senderType, string senderName)
    {
        var reward = new MasterReward { Type = RewardType.SummonTicket, ItemId = ticketId, Number = 1 };
        Service<MailService>.Instance.CreateMailByReward(NewUserId<UserMail>(), reward, senderType, senderName);
    }

    /// <summary>
    /// Opens a summon ticket: one of its packages drawn by rate, an item of that package with its
    /// rarity (MasterItemPackage.GetRandomResult), and the hero or equip made of it put in the
    /// user's data. A hero is counted in the analytics of heroes got under label, where the ticket
    /// came from.
    /// </summary>
    public SummonTicketRewardItem ReceiveSummonTicket(long ticketId, string label)
    {
        MasterSummonTicket ticket = Service<SummonTicketService>.Instance.GetMasterSummonTicket(ticketId);
        MasterItemPackage package = Service<GachaService>.Instance.GetItemPackageById(DrawPackage(ticket.Packages).PackageId);
        MasterItemPackage.RandomItemResult result = package.GetRandomResult();
        var rewardItem = new SummonTicketRewardItem { RewardId = result.item.ItemId };
        if (package.ItemType == GachaResultType.Equip)
        {
            var equip = new UserEquip { Id = NewUserId<UserEquip>(), MasterId = result.item.ItemId, Level = GameDefine.MIN_EQUIP_LEVEL, IsNew = true };
            Service<EquipService>.Instance.ChooseRandomProperties(equip);
            DataService<long, UserData>.Instance.Put<UserEquip>(equip, () => { });
            rewardItem.Type = RewardType.Equip;
            rewardItem.RewardObject = new RecieveReward(RewardType.Equip, equip);
        }
        else
        {
            HeroService heroService = Service<HeroService>.Instance;
            RarityType rarity = heroService.VerifyHeroRarityType(heroService.GetMasterHeroById(result.item.ItemId), result.rarity);
            UserHero hero = heroService.CreateUserHero(result.item.ItemId, GameDefine.MIN_LEVEL, rarity, NewUserId<UserHero>());
            DataService<long, UserData>.Instance.Put<UserHero>(hero, () => { });
            heroService.GALogHero(1, rarity, label);
            rewardItem.Type = RewardType.Hero;
            rewardItem.RewardObject = new RecieveReward(RewardType.Hero, hero);
        }
        return rewardItem;
    }

    /// <summary>
    /// A ticket's package by cumulative Rate against a roll in 0..100; the last one when the rates
    /// add up to less than the roll.
    /// </summary>
    private static MasterSummonTicketItem DrawPackage(List<MasterSummonTicketItem> packages)
    {
        float dice = RandomHelper.RandomFloat(100.0f);
        float total = 0.0f;
        foreach (MasterSummonTicketItem package in packages)
        {
            total += package.Rate;
            if (dice <= total)
            {
                return package;
            }
        }
        return packages[packages.Count - 1];
    }

    /// <summary>
    /// The id after the highest the user's records of that type hold, 1 for the first.
    /// </summary>
    private static long NewUserId<T>() where T : UserModel
    {
        List<T> models = DataService<long, UserData>.Instance.GetAll<T>();
        return models.Count == 0 ? 1 : models.Max(x => x.Id) + 1;
    }
}
