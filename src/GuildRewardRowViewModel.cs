/*
 * Concrete reward-row view model; adds nothing beyond the base constructor.
 */
using UnityEngine;

public class GuildRewardRowViewModel : GuildRewardRowViewModelBase
{
    
    public GuildRewardRowViewModel(string id) : 
            base(id)
    {
    }
}
