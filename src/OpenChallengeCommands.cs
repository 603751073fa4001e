/*
 * Three payload-free command types, sent by ChallengeMenuViewModelBase's lobby, raid and arena
 * Execute methods.
 */
using UnityEngine;

public class OpenLobbyCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenLobbyCommand()
    {
    }
}

public class OpenRaidCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenRaidCommand()
    {
    }
}

public class OpenArenaCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenArenaCommand()
    {
    }
}
