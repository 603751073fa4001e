/// <summary>
/// One reward a summon ticket can give: a hero or an equipment (Type), by its master id.
/// </summary>
public class SummonTicketRewardItem
{
    public RewardType Type { get; set; }

    public long RewardId { get; set; }

    /// <summary>
    /// What the user received: the UserHero or UserEquip made from the ticket.
    /// </summary>
    public RecieveReward RewardObject { get; set; }
}
