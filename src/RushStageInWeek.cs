/// <summary>
/// Rush stage ids for a quest day at easy and normal difficulty.
/// </summary>
public class RushStageInWeek : BaseModel
{
    public QuestDay Day { get; set; }

    public long EasyStageId { get; set; }

    public long NormalStageId { get; set; }

    /// <summary>
    /// Easy selects EasyStageId, and any other difficulty selects NormalStageId; the stage is
    /// looked up again on every call.
    /// </summary>
    public MasterRushStage GetStage(CastleRushDifficulty difficulty)
    {
        long stageId = difficulty == CastleRushDifficulty.Easy ? this.EasyStageId : this.NormalStageId;
        return DataService<long, MasterData>.Instance.Get<MasterRushStage>(stageId);
    }
}
