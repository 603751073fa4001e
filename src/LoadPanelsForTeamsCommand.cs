/*
 * Command to load panels for the teams; it carries no data.
 */
using Core.MVVM;

public class LoadPanelsForTeamsCommand : ICommand
{
}
