/*
 * Four payload-free command types grouped in one file. Each has only an empty constructor and
 * carries no data.
 */
using UnityEngine;

public class OpenDocumentaryCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenDocumentaryCommand()
    {
    }
}

public class OpenDungeonScheduleCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenDungeonScheduleCommand()
    {
    }
}

public class OpenHelpCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHelpCommand()
    {
    }
}

public class OpenSettingCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenSettingCommand()
    {
    }
}
