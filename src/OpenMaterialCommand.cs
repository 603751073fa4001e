/*
 * Payload-free command type; it carries no data beyond its type.
 */
using UnityEngine;

public class OpenMaterialCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public OpenMaterialCommand()
    {
    }
}
