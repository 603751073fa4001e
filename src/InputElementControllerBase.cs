/*
 * Connects the SubmitInput command of an InputElement view model to this controller. Initialize
 * sets the command's Action to SubmitInputHandler, which casts the sender back to the view model
 * and calls SubmitInput, an empty method that an override fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class InputElementControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeInputElement(viewModel as InputElementViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new InputElementViewModel(string.Empty);
    }
    
    public virtual void InitializeInputElement(InputElementViewModel viewModel)
    {
        viewModel.SubmitInput.Action = SubmitInputHandler;
    }
    
    public virtual void SubmitInput(InputElementViewModel viewModel)
    {
    
    }
    
    public virtual void SubmitInputHandler(SubmitInputCommand command)
    {
         SubmitInput(command.Sender as InputElementViewModel);
    }
}
