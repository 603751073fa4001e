/*
 * Payload-free command type with no fields; its type alone is the message.
 */
using UnityEngine;

public class ConfirmYesCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ConfirmYesCommand()
    {
    }
}
