/*
 * Payload-free command type; it carries no data beyond its type.
 */
using UnityEngine;

public class OnAcceptPopupConfirmCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OnAcceptPopupConfirmCommand()
    {
    }
}
