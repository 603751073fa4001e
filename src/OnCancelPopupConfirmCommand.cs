/*
 * Payload-free command type; it carries no data beyond its type.
 */
using UnityEngine;

public class OnCancelPopupConfirmCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OnCancelPopupConfirmCommand()
    {
    }
}
