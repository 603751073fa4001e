/*
 * Controller for HeroBoxContainerViewModel that binds two commands during Initialize:
 * ChangeBoxDescription, which carries a string Argument, and OnInitBoxModel, which has no payload.
 * Each handler reads the view model from Sender and calls an empty virtual hook for a subclass to
 * override.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroBoxContainerControllerBase : uFrame.MVVM.Controller
{
    
    public HeroBoxContainerControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroBoxContainer(((HeroBoxContainerViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroBoxContainerViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroBoxContainer(HeroBoxContainerViewModel viewModel)
    {
        // The binding happens inside InitializeHeroBoxContainer. A derived controller that
        // overrides it without calling base never sets these two Actions.
        viewModel.ChangeBoxDescription.Action = this.ChangeBoxDescriptionHandler;
        viewModel.OnInitBoxModel.Action = this.OnInitBoxModelHandler;
    }
    
    public virtual void OnInitBoxModel(HeroBoxContainerViewModel viewModel)
    {
    }
    
    public virtual void ChangeBoxDescriptionHandler(ChangeBoxDescriptionCommand command)
    {
        // The string Argument is forwarded untouched, with no check for null or empty text.
        this.ChangeBoxDescription((command.Sender as HeroBoxContainerViewModel), command.Argument);
    }
    
    public virtual void OnInitBoxModelHandler(OnInitBoxModelCommand command)
    {
        this.OnInitBoxModel((command.Sender as HeroBoxContainerViewModel));
    }
    
    public virtual void ChangeBoxDescription(HeroBoxContainerViewModel viewModel, string arg)
    {
    }
}
