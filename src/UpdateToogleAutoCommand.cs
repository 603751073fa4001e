/*
 * Holds one IsAuto flag for the auto toggle update.
 */
using Core.MVVM;

public class UpdateToogleAutoCommand : ICommand
{
    public bool IsAuto { get; set; }
}
