/*
 * Lets an arena battle start during the arena tutorial, or when a current session exists and is
 * not out of session; otherwise it reports an error, with no server call either way.
 */
using UnityEngine;

/// <summary>
/// Bắt đầu trận đấu tại arena
/// </summary>
public class StartBattleArenaAction : UserAction
{
    public StartBattleArenaAction()
    {
    }

    protected override void OnExecute()
    {
        bool inTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Arena);
        bool canBattle = inTutorial || Service<ArenaService>.Instance.CurrentArenaSession != null && !Service<ArenaService>.Instance.CurrentArenaSession.IsOutOfSession;

        if (!canBattle)
        {
            this.OnError(Localize.Get("Arena_Out_Of_Session"), null);
        }
        else
        {
            this.OnSuccess();
        }
    }
}
