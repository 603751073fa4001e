/*
 * Payload-free command type; it has no fields, so only its type carries meaning.
 */
using UnityEngine;

public class BackToHeroMenuCommand : uFrame.MVVM.ViewModels.ViewModelCommand 
{
    public BackToHeroMenuCommand()
    {
    }
}
