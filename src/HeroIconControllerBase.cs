/*
 * Controller for HeroIconViewModel that binds seven commands during Initialize. OnChangeLabel and
 * UpdatePosition carry a typed Argument (a HeroIconLabelStatus and a Vector3), which the handler
 * forwards with the view model. The other five forward only the view model taken from Sender.
 * Every hook is empty, so a subclass override supplies the behaviour.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroIconControllerBase : uFrame.MVVM.Controller
{
    
    public HeroIconControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroIcon(((HeroIconViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new HeroIconViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroIcon(HeroIconViewModel viewModel)
    {
        // Each assignment sets one command's Action. A subclass that overrides InitializeHeroIcon
        // without calling base leaves all seven unset.
        viewModel.OnInitMasterHeroIcon.Action = this.OnInitMasterHeroIconHandler;
        viewModel.OnChangeLabel.Action = this.OnChangeLabelHandler;
        viewModel.OnEffect.Action = this.OnEffectHandler;
        viewModel.UpdatePosition.Action = this.UpdatePositionHandler;
        viewModel.OnClickHeroIcon.Action = this.OnClickHeroIconHandler;
        viewModel.OnDoubleClick.Action = this.OnDoubleClickHandler;
        viewModel.OnInitHeroIcon.Action = this.OnInitHeroIconHandler;
    }
    
    public virtual void OnInitMasterHeroIcon(HeroIconViewModel viewModel)
    {
    }
    
    public virtual void OnEffect(HeroIconViewModel viewModel)
    {
    }
    
    public virtual void OnClickHeroIcon(HeroIconViewModel viewModel)
    {
    }
    
    public virtual void OnDoubleClick(HeroIconViewModel viewModel)
    {
    }
    
    public virtual void OnInitHeroIcon(HeroIconViewModel viewModel)
    {
    }
    
    public virtual void OnInitMasterHeroIconHandler(OnInitMasterHeroIconCommand command)
    {
        // The as cast yields null when Sender is not a HeroIconViewModel, and the hook receives
        // that null.
        this.OnInitMasterHeroIcon((command.Sender as HeroIconViewModel));
    }
    
    public virtual void OnChangeLabelHandler(OnChangeLabelCommand command)
    {
        // The HeroIconLabelStatus Argument is passed on unchanged with the view model.
        this.OnChangeLabel((command.Sender as HeroIconViewModel), command.Argument);
    }
    
    public virtual void OnEffectHandler(OnEffectCommand command)
    {
        this.OnEffect((command.Sender as HeroIconViewModel));
    }
    
    public virtual void UpdatePositionHandler(UpdatePositionCommand command)
    {
        // The Vector3 Argument is a struct, so UpdatePosition gets a copy of the value the command
        // carried.
        this.UpdatePosition((command.Sender as HeroIconViewModel), command.Argument);
    }
    
    public virtual void OnClickHeroIconHandler(OnClickHeroIconCommand command)
    {
        this.OnClickHeroIcon((command.Sender as HeroIconViewModel));
    }
    
    public virtual void OnDoubleClickHandler(OnDoubleClickCommand command)
    {
        this.OnDoubleClick((command.Sender as HeroIconViewModel));
    }
    
    public virtual void OnInitHeroIconHandler(OnInitHeroIconCommand command)
    {
        this.OnInitHeroIcon((command.Sender as HeroIconViewModel));
    }
    
    /// <summary>
    /// Empty here. Without an override, a label change is ignored.
    /// </summary>
    public virtual void OnChangeLabel(HeroIconViewModel viewModel, HeroIconLabelStatus arg)
    {
    }
    
    public virtual void UpdatePosition(HeroIconViewModel viewModel, Vector3 arg)
    {
    }
}
