/*
 * Typed view for arena friend battles: it keeps all PVP view behaviour and only exposes the shared
 * view model cast to BattleArenaFriendViewModel.
 */
using UnityEngine;

/// <summary>
/// <para>
/// BattleArenaFriendRealtime
/// </para>
/// </summary>
public class BattleArenaFriendViewBase : BattlePVPView
{
    public BattleArenaFriendViewBase()
    {
    }
    public BattleArenaFriendViewModel BattleArenaFriend
    {
        get
        {
            return ((BattleArenaFriendViewModel)(_viewModel));
        }
    }
}
