/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class UpdateAppCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public UpdateAppCommand()
    {
    }
}
