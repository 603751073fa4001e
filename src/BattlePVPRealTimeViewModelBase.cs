/*
 * Adds no members to BattlePVPViewModel beyond an empty constructor.
 */
using Core.MVVM;
using MyCollections = System.Collections;


public class BattlePVPRealTimeViewModelBase : BattlePVPViewModel
{
    public BattlePVPRealTimeViewModelBase()
    { 
    }
}
