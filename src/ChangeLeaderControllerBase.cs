/*
 * Controller for ChangeLeaderViewModel. When the framework initializes a view model, Initialize
 * casts it and points its three commands at handler methods. Each handler recovers the view model
 * from the command's Sender and forwards it to a same-named virtual hook. The hooks are empty
 * here, so executing a command does nothing unless a subclass overrides the hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

public class ChangeLeaderControllerBase : uFrame.MVVM.Controller
{
    
    public ChangeLeaderControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // base.Initialize runs first. The hard cast then throws InvalidCastException if any other
        // view model type reaches this controller.
        this.InitializeChangeLeader(((ChangeLeaderViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ChangeLeaderViewModel(string.Empty);
    }
    
    public virtual void InitializeChangeLeader(ChangeLeaderViewModel viewModel)
    {
        // Each assignment replaces that command's previous Action. An override of this method that
        // skips base leaves all three unset.
        viewModel.InitPopupCommon.Action = this.InitPopupCommonHandler;
        viewModel.ConfirmChangeLeader.Action = this.ConfirmChangeLeaderHandler;
        viewModel.CloseChangeLeader.Action = this.CloseChangeLeaderHandler;
    }
    
    public virtual void ConfirmChangeLeader(ChangeLeaderViewModel viewModel)
    {
    }
    
    public virtual void CloseChangeLeader(ChangeLeaderViewModel viewModel)
    {
    }
    
    public virtual void InitPopupCommonHandler(InitPopupCommonCommand command)
    {
        // The as cast yields null when Sender is not a ChangeLeaderViewModel, and the hook then
        // receives null. The command itself is also passed, so an override can read its other
        // fields.
        this.InitPopupCommon((command.Sender as ChangeLeaderViewModel), command);
    }
    
    public virtual void ConfirmChangeLeaderHandler(ConfirmChangeLeaderCommand command)
    {
        this.ConfirmChangeLeader((command.Sender as ChangeLeaderViewModel));
    }
    
    public virtual void CloseChangeLeaderHandler(CloseChangeLeaderCommand command)
    {
        this.CloseChangeLeader((command.Sender as ChangeLeaderViewModel));
    }
    
    public virtual void InitPopupCommon(ChangeLeaderViewModel viewModel, InitPopupCommonCommand arg)
    {
    }
}
