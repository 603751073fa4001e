/// <summary>
/// One raid of the raid menu; the base binds its view model, and the raid tutorial finds the
/// player's raid among them and points at its start button.
/// </summary>
public class RaidStageItemView : RaidStageItemViewBase
{
    public TutorialTargetAnimButton ButtonStart;
}
