/*
 * Payload-free command type with only an empty constructor.
 */
using UnityEngine;

public class OpenHeroOverLimitCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroOverLimitCommand()
    {
    }
}
