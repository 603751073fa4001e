/*
 * Routes four commands of a GachaResult view model to overridable methods. Initialize points each
 * command's Action at a handler, and each handler casts the sender back to GachaResultViewModel
 * and calls the method of the same name. SetupGachaConfirm is the only one that also receives
 * data: the command's ObjectParam argument. All four methods are empty here, so a subclass decides
 * what each step does.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GachaResultControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeGachaResult(viewModel as GachaResultViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new GachaResultViewModel(string.Empty);
    }
    
    public virtual void InitializeGachaResult(GachaResultViewModel viewModel)
    {
        viewModel.SetupGachaConfirm.Action = SetupGachaConfirmHandler;
        viewModel.LoadGachaAnimationDone.Action = LoadGachaAnimationDoneHandler;
        viewModel.StartGacha.Action = StartGachaHandler;
        viewModel.ShowGachaResult.Action = ShowGachaResultHandler;
    }
    
    public virtual void LoadGachaAnimationDone(GachaResultViewModel viewModel)
    {
    
    }
    
    public virtual void StartGacha(GachaResultViewModel viewModel)
    {
    
    }
    
    public virtual void ShowGachaResult(GachaResultViewModel viewModel)
    {
    
    }
    
    public virtual void SetupGachaConfirmHandler(SetupGachaConfirmCommand command)
    {
         // The command's Argument is passed through unchanged as the second parameter.
         SetupGachaConfirm(command.Sender as GachaResultViewModel, command.Argument);
    }
    
    public virtual void LoadGachaAnimationDoneHandler(LoadGachaAnimationDoneCommand command)
    {
         LoadGachaAnimationDone(command.Sender as GachaResultViewModel);
    }
    
    public virtual void StartGachaHandler(StartGachaCommand command)
    {
         StartGacha(command.Sender as GachaResultViewModel);
    }
    
    public virtual void ShowGachaResultHandler(ShowGachaResultCommand command)
    {
         ShowGachaResult(command.Sender as GachaResultViewModel);
    }
    
    /// <summary>
    /// Empty by default; an override receives both the sender view model and the ObjectParam
    /// forwarded by SetupGachaConfirmHandler.
    /// </summary>
    public virtual void SetupGachaConfirm(GachaResultViewModel viewModel, ObjectParam arg)
    {
    }
}
