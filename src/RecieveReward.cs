/// <summary>
/// One reward the user received: its type and what came with it, the amount for a currency, else
/// the user record made (a UserHero, UserEquip, UserMisc, UserTicket...).
/// </summary>
public class RecieveReward
{
    public RecieveReward(RewardType type, object reward)
    {
        Type = type;
        Reward = reward;
    }

    public RewardType Type { get; set; }

    public object Reward { get; set; }
}
