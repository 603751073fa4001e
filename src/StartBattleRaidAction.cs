/*
 * Starts a raid battle for UserRaidStage, which must be set before Execute. If the stage's time
 * window has closed, it shows a localized error and sends nothing. Any API error also publishes a
 * command that closes all layers.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;

public class StartBattleRaidAction : UserAction
{
    public RaidStage UserRaidStage { get; set; }

    protected override void OnExecute()
    {
        if (!UserRaidStage.IsInTime)
        {
            OnError(Localize.Get("RAID_OUT_OF_TIME"));
            return;
        }

        var request = new StartRaidBattleRequest
        {
            stageId = UserRaidStage.Id,
        };
        // The error callback ignores the status code, so every failure closes all layers, in
        // addition to the status popup from the base class.
        CallApi(request, OnSuccess, error =>
        {
            uFrameKernel.Instance.Publish(new CloseAllLayerCommand());
        });
    }
}
