/*
 * Starts a dungeon stage by sending the dungeon's master id, the user dungeon id and the stage id
 * in StartDungeonRequest, then calls OnSuccess when the call completes.
 */
using UnityEngine;

public class StartBattleDungeonAction : UserAction
{
    public MasterDungeonStage MasterDungeonStage { get; set; }
    public UserDungeon UserDungeon { get; set; }
    public DungeonSchedule DungeonSchedule { get; set; }
    public DifficultyType DifficultyType { get; set; }

    protected override void OnExecute()
    {
        var request = new StartDungeonRequest();
        request.dungeonId = UserDungeon.MasterId;
        request.userDungeonId = UserDungeon.Id;
        request.dungeonStageId = MasterDungeonStage.Id;
        // DungeonSchedule is optional; without one, the schedule id is sent as an empty string
        // rather than null.
        if (DungeonSchedule != null)
        {
            request.masterScheduleId = DungeonSchedule.ScheduleId;
        }
        else
        {
            request.masterScheduleId = string.Empty;
        }
        CallApi(request, OnSuccess);
    }
}
