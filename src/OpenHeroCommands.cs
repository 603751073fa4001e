/*
 * Five payload-free ViewModelCommand types grouped in one file. None has fields, so a receiver can
 * tell them apart only by type, and any new instance is interchangeable with another of the same
 * type.
 */
using UnityEngine;

public class OpenHeroDeckCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroDeckCommand()
    {
    }
}

public class OpenHeroLevelUpCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroLevelUpCommand()
    {
    }
}

public class OpenHeroEvolutionCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroEvolutionCommand()
    {
    }
}

public class OpenHeroFormationCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroFormationCommand()
    {
    }
}

public class OpenSellHeroCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenSellHeroCommand()
    {
    }
}
