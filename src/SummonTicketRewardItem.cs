/// <summary>
/// One reward a summon ticket can give: a hero or an equipment (Type), by its master id.
/// </summary>
public class SummonTicketRewardItem
{
    public RewardType Type { get; set; }

    public long RewardId { get; set; }
}
