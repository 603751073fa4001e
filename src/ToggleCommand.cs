/*
 * Payload-free command sent by ButtonToggleViewModelBase's Toggle signal.
 */
using UnityEngine;

public class ToggleCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public ToggleCommand()
    {
    }
}
