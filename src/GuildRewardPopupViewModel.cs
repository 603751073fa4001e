/*
 * Concrete reward-popup view model; its behaviour lives entirely in the base.
 */
using UnityEngine;

public class GuildRewardPopupViewModel : GuildRewardPopupViewModelBase
{
    
    public GuildRewardPopupViewModel(string id) : 
            base(id)
    {
    }
}
