/*
 * Turns the common exchange reply into a list of received rewards via RewardService. Callers can
 * then pull out the first hero reward or the first equipment reward.
 */
using System.Collections.Generic;
using UnityDebug = UnityEngine.Debug;
using com.lanbeto.aya2.flatbuffers.api;

public class ExchangeDungeonCommonResponse : ApiResponse
{
    public List<RecieveReward> RecieveRewards;

    public ExchangeDungeonCommonResponse() { }

    public override void ParseData(Dictionary<string, object> data)
    {
        // Rewards are parsed from the inherited PutData, not from the data argument.
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
    }

    public UserHero GetUserHero()
    {
        // Returns the first entry that is both typed Hero and holds a UserHero object, or null if
        // no entry matches.
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.Hero && item.Reward is UserHero)
            {
                return item.Reward as UserHero;
            }
        }
        return null;
    }

    public UserEquip GetUserEquip()
    {
        // Scans the same way for the first Equip entry that holds a UserEquip, returning null when
        // none is found.
        foreach (var item in RecieveRewards)
        {
            if (item.Type == RewardType.Equip && item.Reward is UserEquip)
            {
                return item.Reward as UserEquip;
            }
        }
        return null;
    }
}
