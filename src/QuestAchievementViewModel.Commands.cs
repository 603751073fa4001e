using uFrame.MVVM.ViewModels;

/// <summary>
/// 受取
/// </summary>
public class ClaimRewardCommand : ViewModelCommand
{
    /// <summary>
    /// Holds the flag passed to ExecuteClaimReward. Its bool type matches the ParameterType
    /// registered for ClaimReward in FillCommands.
    /// </summary>
    bool _Argument;
    public bool Argument
    {
        get { return _Argument; }
        set { this._Argument = value; }
    }
}
/// <summary>
/// 全部受取
/// </summary>
public class ClaimAllCommand : ViewModelCommand
{
}
/// <summary>
/// 一覧セット
/// </summary>
public class LoadQuestSocialCommand : ViewModelCommand
{
}
/// <summary>
/// 一覧セット
/// </summary>
public class LoadQuestTrainingCommand : ViewModelCommand
{
}
/// <summary>
/// 一覧セット
/// </summary>
public class LoadQuestAdventureCommand : ViewModelCommand
{
}
/// <summary>
/// 一覧セット
/// </summary>
public class LoadQuestEquipCommand : ViewModelCommand
{
}
/// <summary>
/// データセット
/// </summary>
public class LoadQuestDataCommand : ViewModelCommand
{
}
