/*
 * Holds a WillUse flag for updating the hero helper icon.
 */
using Core.MVVM;

public class UpdateHeroHelperIconCommand : ICommand
{
    public bool WillUse { get; set; }
}
