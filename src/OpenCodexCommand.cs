/*
 * Payload-free command type; a new instance carries no state.
 */
using UnityEngine;

public class OpenCodexCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenCodexCommand()
    {
    }
}
