/*
 * Declares the command types the raid view models publish through their signals. Most derive from
 * ViewModelCommand and carry no data; only ExchangeRaidPackCommand holds an argument.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;


/// <summary>
/// No fields: the type itself is the whole message.
/// </summary>
public class ReloadRaidExchangePackCommand : ViewModelCommand
{
}

public class ExchangeThisPackCommand : ViewModelCommand
{
}

public class ReloadRaidStageInfoCommand : ViewModelCommand
{
}

/// <summary>
/// Carries the pack view model chosen for exchange; RaidExchangeViewModel's ExecuteExchangeRaidPack
/// fills Argument.
/// </summary>
public class ExchangeRaidPackCommand : ViewModelCommand
{
    private RaidExchangePackViewModel _Argument;

    public RaidExchangePackViewModel Argument {
        get {
            return _Argument;
        }
        set {
            _Argument = value;
        }
    }
}

public class ReloadRaidExchangeCommand : ViewModelCommand
{
}

public class RandomRaidExchangeCommand : ViewModelCommand
{
}

public class SetupUserInRaidCommand : ViewModelCommand
{
}

public class ShowInfoThisRaidCommand : ViewModelCommand
{
}

public class StartThisRaidCommand : ViewModelCommand
{
}

public class ShareThisRaidCommand : ViewModelCommand
{
}

public class GetRewardThisRaidCommand : ViewModelCommand
{
}

public class TimeOutThisRaidCommand : ViewModelCommand
{
}

public class NoShareRaidCommand : ViewModelCommand
{
}

public class ShareRaidCommand : ViewModelCommand
{
}

public class ReloadRaidRewardInfoCommand : ViewModelCommand
{
}

/// <summary>
/// From here on the types derive from nothing and have no members.
/// </summary>
public class CollectAllRaidRewardCommand
{
}

public class CollectRaidRewardCommand
{
}

public class FetchDataFromServerCommand
{
}

public class JoinRaidCommand
{
}

public class JoinThisRaidCommand
{
}

public class ReloadRaidsCommand
{
}

public class SelectRaidCommand
{
}

public class SelectThisRaidCommand
{
}

public class StartRaidCommand
{
}

public class TimeOutThisRaidInfoCommand
{
}
