/*
 * Connects each SkillViewModel's two signals to handler methods when the controller initializes
 * it. Each handler casts the command sender back to SkillViewModel and forwards it to a virtual
 * hook that subclasses override.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

public class SkillControllerBase : uFrame.MVVM.Controller
{
    public SkillControllerBase()
    {
    
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
    
        base.Initialize(viewModel);
        // The cast throws if the view model is not a SkillViewModel.
        InitializeSkill((SkillViewModel)viewModel);
        
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new SkillViewModel(string.Empty);
    }
    
    public virtual void InitializeSkill(SkillViewModel viewModel)
    {
        // Both signals must already exist, since the view model creates them in its own Bind.
        viewModel.OnClickOnItem.Action = OnClickOnItemHandler;
        viewModel.OnInitSkill.Action = OnInitSkillHandler;
        
    }
    
    
    public virtual void OnInitSkill(SkillViewModel viewModel)
    {
        
    }
    
    public virtual void OnClickOnItemHandler(OnClickOnItemCommand command)
    {
        // Sender is cast with as, so a sender of another type arrives as null.
        OnClickOnItem(command.Sender as SkillViewModel , command);
    }
    
    public virtual void OnInitSkillHandler(OnInitSkillCommand command)
    {
        OnInitSkill(command.Sender as SkillViewModel);
    }
    
    public virtual void OnClickOnItem(SkillViewModel viewModel, OnClickOnItemCommand arg)
    {
    
    }
}
