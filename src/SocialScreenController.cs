/*
 * Controller for the social screen view model; it adds no commands, and initialization only defers
 * to the base class.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;


public class SocialScreenController : SocialScreenControllerBase
{

    public SocialScreenController()
    {
    }

    public override void InitializeSocialScreen(SocialScreenViewModel viewModel)
    {
        base.InitializeSocialScreen(viewModel);      
    }
}
