/*
 * Eight payload-free command types grouped in one file. None carries data, so a receiver learns
 * which action was requested only from the type.
 */
using UnityEngine;

public class ShowPolicyCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ShowPolicyCommand()
    {
    }
}

/// <summary>
/// Volume changes come as separate increase and decrease types for sound and for music, so no step
/// size travels with the command.
/// </summary>
public class IncreaseSoundVolumeCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public IncreaseSoundVolumeCommand()
    {
    }
}

public class ShowTermCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ShowTermCommand()
    {
    }
}

public class DecreaseSoundVolumeCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public DecreaseSoundVolumeCommand()
    {
    }
}

public class IncreaseMusicVolumeCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public IncreaseMusicVolumeCommand()
    {
    }
}

public class CopyUserIdCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public CopyUserIdCommand()
    {
    }
}

public class ShowFundCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ShowFundCommand()
    {
    }
}

public class DecreaseMusicVolumeCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public DecreaseMusicVolumeCommand()
    {
    }
}
