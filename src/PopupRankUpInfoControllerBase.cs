/*
 * Routes the rank-up info popup's four commands to overridable methods. InitializePopupRankUpInfo
 * sets each command's Action to a handler; each handler casts the sender with as and calls the
 * matching empty virtual method, which a subclass overrides. Initialize hard-casts the view model
 * before this wiring runs.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupRankUpInfoControllerBase : uFrame.MVVM.Controller
{
    public PopupRankUpInfoControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializePopupRankUpInfo(((PopupRankUpInfoViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupRankUpInfoViewModel(string.Empty);
    }

    public virtual void InitializePopupRankUpInfo(PopupRankUpInfoViewModel viewModel)
    {
        viewModel.OnShowMaterialRequestRank2.Action = this.OnShowMaterialRequestRank2Handler;
        viewModel.InitPopupCommon.Action = this.InitPopupCommonHandler;
        viewModel.OnShowMaterialRequestRank1.Action = this.OnShowMaterialRequestRank1Handler;
        viewModel.ClosePopupCommon.Action = this.ClosePopupCommonHandler;
    }

    public virtual void OnShowMaterialRequestRank2Handler(OnShowMaterialRequestRank2Command command)
    {
        // A sender of another type arrives here as null.
        this.OnShowMaterialRequestRank2(command.Sender as PopupRankUpInfoViewModel);
    }

    public virtual void InitPopupCommonHandler(InitPopupCommonCommand command)
    {
        // The init and close handlers also pass the command itself, so an override can read what
        // the sender put on it; the two material-request handlers pass the view model only.
        this.InitPopupCommon(command.Sender as PopupRankUpInfoViewModel, command);
    }

    public virtual void OnShowMaterialRequestRank1Handler(OnShowMaterialRequestRank1Command command)
    {
        this.OnShowMaterialRequestRank1(command.Sender as PopupRankUpInfoViewModel);
    }

    public virtual void ClosePopupCommonHandler(ClosePopupCommonCommand command)
    {
        this.ClosePopupCommon(command.Sender as PopupRankUpInfoViewModel, command);
    }

    /// <summary>
    /// Empty here; this is the override point for the second material request.
    /// </summary>
    public virtual void OnShowMaterialRequestRank2(PopupRankUpInfoViewModel viewModel)
    {
    }

    public virtual void InitPopupCommon(PopupRankUpInfoViewModel viewModel, InitPopupCommonCommand arg)
    {
    }

    public virtual void OnShowMaterialRequestRank1(PopupRankUpInfoViewModel viewModel)
    {
    }

    public virtual void ClosePopupCommon(PopupRankUpInfoViewModel viewModel, ClosePopupCommonCommand arg)
    {
    }
}
