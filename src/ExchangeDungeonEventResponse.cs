/*
 * Turns the event exchange reply into received rewards through RewardService. Finder methods then
 * return the first reward that matches both a reward type tag and a runtime class, or null.
 * Because matching needs both, an entry with the right tag but a different object class is passed
 * over.
 */
using System.Collections.Generic;
using UnityDebug = UnityEngine.Debug;
using com.lanbeto.aya2.flatbuffers.api;

public class ExchangeDungeonEventResponse : ApiResponse
{
    public List<RecieveReward> RecieveRewards;

    public ExchangeDungeonEventResponse() { }

    public override void ParseData(Dictionary<string, object> data)
    {
        // Parsed from the inherited PutData; the data argument is not read here.
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
    }

    public UserHeroSkin GetUserHeroSkin()
    {
        // An AdditionalAvatar entry counts here only when its object is a UserHeroSkin.
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.AdditionalAvatar && item.Reward is UserHeroSkin)
            {
                return item.Reward as UserHeroSkin;
            }
        }
        return null;
    }

    public UserHero GetUserHero()
    {
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.Hero && item.Reward is UserHero)
            {
                return item.Reward as UserHero;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first Equip entry whose object is a UserEquip.
    /// </summary>
    public UserEquip GetUserEquip()
    {
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.Equip && item.Reward is UserEquip)
            {
                return item.Reward as UserEquip;
            }
        }
        return null;
    }

    /// <summary>
    /// Uses the same AdditionalAvatar tag as GetUserHeroSkin but accepts only entries whose object
    /// is a UserEquip, returning it typed as UserEquip.
    /// </summary>
    public UserEquip GetUserAvatar()
    {
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.AdditionalAvatar && item.Reward is UserEquip)
            {
                return item.Reward as UserEquip;
            }
        }
        return null;
    }
}
