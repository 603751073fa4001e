/*
 * Three payload-free command types, each sent by the matching signal in
 * AdventureMenuViewModelBase's Execute methods.
 */
using UnityEngine;

public class OpenDungeonCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenDungeonCommand()
    {
    }
}

public class OpenTowerCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenTowerCommand()
    {
    }
}

public class OpenAdventureCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenAdventureCommand()
    {
    }
}
