/// <summary>
/// One row of a pass bonus reward list: the day, its reward package, and whether that day's reward
/// was received.
/// </summary>
public class PassBonusRewardItemData
{
    public int Day;
    public MasterRewardPackage RewardPackage;
    public bool IsReceived;
}
