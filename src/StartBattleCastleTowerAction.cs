/*
 * Sends StartTowerRequest for the stage's MasterId, flagged as a tutorial run while the
 * CastleTower tutorial is running, and calls OnSuccess on completion.
 */
using UnityEngine;

public class StartBattleCastleTowerAction : UserAction
{
    public UserTowerStage UserTowerStage { get; set; }

    protected override void OnExecute()
    {
        var request = new StartTowerRequest();
        request.masterStageId = UserTowerStage.MasterId;
        request.isTutorial = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.CastleTower);
        CallApi(request, OnSuccess);
    }
}
