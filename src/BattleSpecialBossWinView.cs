/*
 * Popup shown after a won special boss battle. It closes itself by view name, and its
 * continue-or-reward check always goes straight to OpenReward.
 */
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class BattleSpecialBossWinView : BattleSpecialBossWinViewBase {

    protected override void InitializeViewModel(ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();

    }

    public override void ClosePopup()
    {
        this.Publish(new ClosePopupCommand() { ContentViewName = "BattleSpecialBossWinView" });
    }

    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        OpenReward();
    }

}
