/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class OnInitPopupConfirmModelCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OnInitPopupConfirmModelCommand()
    {
    }
}
