/*
 * Adds a public SummonTicketRewardItem field, outside the base's registered properties.
 */
using UnityEngine;

public class SummonTicketRewardViewModel : SummonTicketRewardViewModelBase
{
    public SummonTicketRewardItem Reward;
    public SummonTicketRewardViewModel(string id) : base(id)
    {
    }
}
