/*
 * Handles the pause popup's buttons during battle. Continue, Home and GiveUp each record a choice
 * in ButtonPopupPauseBattleState and close the top layer. Home and GiveUp first ask for
 * confirmation through a localized confirm popup. Setting opens the settings popup and leaves the
 * state unchanged.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UniRx;

public class PopupPauseBattle : PopupPauseBattleBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public void Continue()
    {
        // Continue records Back with no confirmation step.
        PopupPauseBattle.ButtonPopupPauseBattleState = PopupPauseBattleViewModel.ButtonPopupPauseBattle.Back;
        this.Publish(new CloseTopLayerCommand());
    }

    public void Home()
    {
        this.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("PopUpPauseBattle_Home_Title"),
            Content = Localize.Get("PopUpPauseBattle_Home_Content"),
            TextYes = Localize.Get("PopUpPauseBattle_Home_Yes"),
            TextNo = Localize.Get("PopUpPauseBattle_Home_No"),
            CallbackYes = () =>
            {
                // Only a Yes callback is supplied, so choosing No changes no state here.
                PopupPauseBattle.ButtonPopupPauseBattleState = PopupPauseBattleViewModel.ButtonPopupPauseBattle.Ok;
                this.Publish(new CloseTopLayerCommand());                
            },
            HideOthers = true
        });
    }
    public void GiveUp()
    {
        this.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("PopUpPauseBattle_GiveUp_Title"),
            Content = Localize.Get("PopUpPauseBattle_GiveUp_Content"),
            TextYes = Localize.Get("PopUpPauseBattle_GiveUp_Yes"),
            TextNo = Localize.Get("PopUpPauseBattle_GiveUp_No"),
            CallbackYes = () =>
            {
                // Confirming GiveUp records OkContinue, whereas confirming Home records Ok.
                PopupPauseBattle.ButtonPopupPauseBattleState = PopupPauseBattleViewModel.ButtonPopupPauseBattle.OkContinue;
                this.Publish(new CloseTopLayerCommand());                
            },
            HideOthers = true
        });
    }

    public void Setting()
    {
        this.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(SettingPopupViewModel)
        });
    }
}
