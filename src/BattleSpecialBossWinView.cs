using uFrame.MVVM.Views;
using Logic.Battle;
using Core.AssetLoader;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using Core.Multi.Login;
using Core.Net;
using Core.Net.Http;
using Core.UserAccessToken;
using UnityEngine;
using com.mitaro.assetbundle;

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

    /// <summary>
    /// A win always opens the reward screen; no continue path is taken here.
    /// </summary>
    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        OpenReward();
    }

}
