/*
 * Declares three empty view-model commands for hero equipment screens.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class OpenHeroEquippedCommand : ViewModelCommand
{
}

public class OpenEquipListCommand : ViewModelCommand
{
}

public class OpenEquipLevelUpCommand : ViewModelCommand
{
}
