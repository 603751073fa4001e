/*
 * Four payload-free ViewModelCommand types sharing one file. Each has only an empty constructor,
 * so receivers can tell them apart only by type.
 */
using UnityEngine;

public class OpenEquipRankUpCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenEquipRankUpCommand()
    {
    }
}

public class OpenEquipSellCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenEquipSellCommand()
    {
    }
}

public class OpenEquipExpandCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenEquipExpandCommand()
    {
    }
}

public class OpenEquipCollectionCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenEquipCollectionCommand()
    {
    }
}
