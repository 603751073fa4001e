/*
 * Payload-free command type; receivers can tell it apart only by its type.
 */
using UnityEngine;

public class ConfirmNoCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ConfirmNoCommand()
    {
    }
}
