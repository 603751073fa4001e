/*
 * Routes the three commands of an ExpandHeroBox view model to this controller. Initialize points
 * each command's Action at a handler. Each handler casts the command's sender back to
 * ExpandHeroBoxViewModel and calls the matching method. Those methods are empty here, so an
 * override supplies the behaviour. CreateEmpty builds a view model from an empty string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ExpandHeroBoxControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The `as` cast yields null for any other view model type, and that null is what
        // InitializeExpandHeroBox receives.
        InitializeExpandHeroBox(viewModel as ExpandHeroBoxViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new ExpandHeroBoxViewModel(string.Empty);
    }
    
    public virtual void InitializeExpandHeroBox(ExpandHeroBoxViewModel viewModel)
    {
        viewModel.CancelExpandHero.Action = CancelExpandHeroHandler;
        viewModel.ReloadPageExpandHero.Action = ReloadPageExpandHeroHandler;
        viewModel.OkExpandHero.Action = OkExpandHeroHandler;
    }
    
    public virtual void CancelExpandHero(ExpandHeroBoxViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadPageExpandHero(ExpandHeroBoxViewModel viewModel)
    {
    
    }
    
    public virtual void OkExpandHero(ExpandHeroBoxViewModel viewModel)
    {
    
    }
    
    public virtual void CancelExpandHeroHandler(CancelExpandHeroCommand command)
    {
         // A sender of another type arrives as null because of the `as` cast.
         CancelExpandHero(command.Sender as ExpandHeroBoxViewModel);
    }
    
    public virtual void ReloadPageExpandHeroHandler(ReloadPageExpandHeroCommand command)
    {
         ReloadPageExpandHero(command.Sender as ExpandHeroBoxViewModel);
    }
    
    public virtual void OkExpandHeroHandler(OkExpandHeroCommand command)
    {
         OkExpandHero(command.Sender as ExpandHeroBoxViewModel);
    }
}
