/*
 * Turns a mail-claim reply into a list of received rewards and four flags read from "maxHonor",
 * "maxHero", "maxHeroMaterial" and "maxEquip", each false when its key is absent.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class ClaimMailResponse : ApiResponse {
    public List<RecieveReward> RecieveRewards;
    public bool MaxHonor;
    public bool MaxHero;
    public bool MaxHeroMaterial;
    public bool MaxEquip;
    public override void ParseData(Dictionary<string, object> data) {
        // A missing delta key reads as 0.
        int goldDelta = Parser.GetInt(data, "goldDelta", 0);
        int rubyDelta = Parser.GetInt(data, "rubyDelta", 0);
        int topazDelta = Parser.GetInt(data, "topazDelta", 0);
        int honorDelta = Parser.GetInt(data, "honorDelta", 0);
        MaxHonor = Parser.GetBool(data, "maxHonor", false);
        MaxHero = Parser.GetBool(data, "maxHero", false);
        MaxHeroMaterial = Parser.GetBool(data, "maxHeroMaterial", false);
        MaxEquip = Parser.GetBool(data, "maxEquip", false);
        int castleRushPointDelta = Parser.GetInt(data, "castleRushPointDelta", 0);
        // Rewards parsed from PutData come first. Each currency delta is appended afterwards, and
        // only when it is positive, so a missing, zero or negative delta adds nothing. Example:
        // goldDelta 500 with rubyDelta 0 appends one Gold reward of 500 and no Ruby entry.
        RecieveRewards = Service<RewardService>.Instance.ParseRewardFromServer(PutData);
        if (goldDelta > 0)
        {
            RecieveRewards.Add(new RecieveReward(RewardType.Gold, goldDelta));
        }
        if (rubyDelta > 0)
        {
            RecieveRewards.Add(new RecieveReward(RewardType.Ruby, rubyDelta));
        }
        if (topazDelta > 0)
        {
            RecieveRewards.Add(new RecieveReward(RewardType.Topaz, topazDelta));
        }
        if (honorDelta > 0)
        {
            RecieveRewards.Add(new RecieveReward(RewardType.Honor, honorDelta));
        }
        if (castleRushPointDelta > 0)
        {
            RecieveRewards.Add(new RecieveReward(RewardType.CastleRushPoint, castleRushPointDelta));
        }
    }
}
