/*
 * Base controller for strengthen popups that routes five commands: yes, no, model init and two
 * animation loads. InitializePopupStrengthenCommon points each command's Action at a handler, each
 * handler casts the sender with as and calls an empty virtual method, and subclasses override
 * those methods to act. The level-up, rank-up, over-limit and level-up-result controllers derive
 * from PopupStrengthenCommonController.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class PopupStrengthenCommonControllerBase : uFrame.MVVM.Controller
{
    public PopupStrengthenCommonControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // A view model of another type fails this hard cast before any command is wired.
        this.InitializePopupStrengthenCommon(((PopupStrengthenCommonViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new PopupStrengthenCommonViewModel(string.Empty);
    }

    public virtual void InitializePopupStrengthenCommon(PopupStrengthenCommonViewModel viewModel)
    {
        viewModel.OnConfirmYes.Action = this.OnConfirmYesHandler;
        viewModel.OnConfirmNo.Action = this.OnConfirmNoHandler;
        viewModel.InitPopupModel.Action = this.InitPopupModelHandler;
        viewModel.OnPopupLoadBaseAnim.Action = this.OnPopupLoadBaseAnimHandler;
        viewModel.OnPopupLoadNewAnim.Action = this.OnPopupLoadNewAnimHandler;
    }

    public virtual void OnConfirmYesHandler(OnConfirmYesCommand command)
    {
        // If the sender is not a PopupStrengthenCommonViewModel, OnConfirmYes receives null.
        this.OnConfirmYes(command.Sender as PopupStrengthenCommonViewModel);
    }

    public virtual void OnConfirmNoHandler(OnConfirmNoCommand command)
    {
        this.OnConfirmNo(command.Sender as PopupStrengthenCommonViewModel);
    }

    public virtual void InitPopupModelHandler(InitPopupModelCommand command)
    {
        this.InitPopupModel(command.Sender as PopupStrengthenCommonViewModel);
    }

    public virtual void OnPopupLoadBaseAnimHandler(OnPopupLoadBaseAnimCommand command)
    {
        // The two animation commands carry a HeroAnimationViewModel in Argument, passed along with
        // the sender; the other three handlers pass the sender only.
        this.OnPopupLoadBaseAnim(command.Sender as PopupStrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnPopupLoadNewAnimHandler(OnPopupLoadNewAnimCommand command)
    {
        this.OnPopupLoadNewAnim(command.Sender as PopupStrengthenCommonViewModel, command.Argument);
    }

    public virtual void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
    }

    public virtual void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
    }

    public virtual void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
    }

    public virtual void OnPopupLoadBaseAnim(PopupStrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
    }

    public virtual void OnPopupLoadNewAnim(PopupStrengthenCommonViewModel viewModel, HeroAnimationViewModel arg)
    {
    }
}
