/*
 * Binds the hero detail view model's ReloadHeroDetail command to a handler that passes the sender
 * to an empty virtual ReloadHeroDetail for subclasses to override.
 */
using System;
using UnityEngine;


public class HeroDetailControllerBase : uFrame.MVVM.Controller
{
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The direct cast throws InvalidCastException for any other view model type.
        this.InitializeHeroDetail(((HeroDetailViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroDetailViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroDetail(HeroDetailViewModel viewModel)
    {
        viewModel.ReloadHeroDetail.Action = new System.Action<ReloadHeroDetailCommand>(this.ReloadHeroDetailHandler);
    }
    
    public virtual void ReloadHeroDetail(HeroDetailViewModel viewModel)
    {
    }
    
    public virtual void ReloadHeroDetailHandler(ReloadHeroDetailCommand command)
    {
        // The as cast passes null when the sender has another type.
        this.ReloadHeroDetail(command.Sender as HeroDetailViewModel);
    }
}
