/*
 * Adds no members to BattleNotLimitTimeViewModel beyond an empty constructor.
 */
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleCampaignViewModelBase : BattleNotLimitTimeViewModel
{
    public BattleCampaignViewModelBase()
    { 
    }
}
