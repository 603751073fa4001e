/*
 * Payload-free command type; it carries no data beyond its type.
 */
using UnityEngine;

public class OpenHeroListCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroListCommand()
    {
    }
}
