/*
 * Starts a campaign mission on the server, building the request from the current chapter in
 * UserChapterService plus the MasterMission and DifficultyType properties, which must be set
 * before execution. Success is reported only after the API call completes.
 */
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;

/// <summary>
/// Bắt đầu trận đánh tại campaign (bản đồ chính)
/// </summary>
public class StartBattleCampaignAction : UserAction
{
    public StartBattleCampaignAction()
    {
    }

    public MasterMission MasterMission { get; set; }
    public DifficultyType DifficultyType { get; set; }

    protected override void OnExecute()
    {
        var request = new AdventureMissionStartRequest();
        request.UserChapterId = Service<UserChapterService>.Instance.GetCurrentUserChapterId(Service<UserChapterService>.Instance.ChapterId);
        request.MasterChapterId = Service<UserChapterService>.Instance.ChapterId;
        request.MasterMissionId = this.MasterMission.Id;
        request.Difficulty = this.DifficultyType;

        this.CallApi(request, () =>
        {
            this.OnSuccess();
        }, null);
    }
}
