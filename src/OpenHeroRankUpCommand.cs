/*
 * Payload-free command type; it carries no data beyond its type.
 */
using UnityEngine;

public class OpenHeroRankUpCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenHeroRankUpCommand()
    {
    }
}
