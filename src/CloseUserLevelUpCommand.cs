/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class CloseUserLevelUpCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public CloseUserLevelUpCommand()
    {
    }
}
