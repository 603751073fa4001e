/*
 * Connects the single OpenThisBanner command of a GachaBanner view model to this controller.
 * Initialize sets the command's Action to OpenThisBannerHandler, which casts the sender back to
 * the view model and calls OpenThisBanner, an empty method that an override fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GachaBannerControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeGachaBanner(viewModel as GachaBannerViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new GachaBannerViewModel(string.Empty);
    }
    
    public virtual void InitializeGachaBanner(GachaBannerViewModel viewModel)
    {
        viewModel.OpenThisBanner.Action = OpenThisBannerHandler;
    }
    
    public virtual void OpenThisBanner(GachaBannerViewModel viewModel)
    {
    
    }
    
    public virtual void OpenThisBannerHandler(OpenThisBannerCommand command)
    {
         OpenThisBanner(command.Sender as GachaBannerViewModel);
    }
}
