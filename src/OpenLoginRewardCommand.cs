/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class OpenLoginRewardCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenLoginRewardCommand()
    {
    }
}
