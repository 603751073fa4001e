/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class OpenHeroFusionCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroFusionCommand()
    {
    }
}
