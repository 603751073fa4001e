/*
 * Adds no members to BattlePVPViewModel; it only supplies an empty constructor.
 */
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleArenaFriendViewModelBase : BattlePVPViewModel
{
    public BattleArenaFriendViewModelBase()
    {
    }
}
