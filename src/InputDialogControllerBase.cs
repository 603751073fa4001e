/*
 * Routes the ReloadInputDialog and SubmitAllInput commands of an InputDialog view model to this
 * controller. Initialize points each command's Action at a handler, and each handler casts the
 * sender back to InputDialogViewModel and calls the matching method. Both methods are empty here,
 * so a subclass provides the reload and submit behaviour.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class InputDialogControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeInputDialog(viewModel as InputDialogViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new InputDialogViewModel(string.Empty);
    }
    
    public virtual void InitializeInputDialog(InputDialogViewModel viewModel)
    {
        viewModel.ReloadInputDialog.Action = ReloadInputDialogHandler;
        viewModel.SubmitAllInput.Action = SubmitAllInputHandler;
    }
    
    public virtual void ReloadInputDialog(InputDialogViewModel viewModel)
    {
    
    }
    
    public virtual void SubmitAllInput(InputDialogViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadInputDialogHandler(ReloadInputDialogCommand command)
    {
         // A sender of another type arrives as null because of the `as` cast.
         ReloadInputDialog(command.Sender as InputDialogViewModel);
    }
    
    public virtual void SubmitAllInputHandler(SubmitAllInputCommand command)
    {
         SubmitAllInput(command.Sender as InputDialogViewModel);
    }
}
