/*
 * Shows the rewards for one rank: when a reward is set it writes the rank into the title and asks
 * for the reward list, and it destroys the game object of each entry view removed from that list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;

public class CastleRushRewardInfoPopupView : CastleRushRewardInfoPopupViewBase {
    
    public Text txtTitle;
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    public override void RewardChanged(RewardInRush reward) {
        base.RewardChanged(reward);
        if ((reward != null)) {
            this.txtTitle.text = string.Format(Localize.Get("CastleRushRankRewardTitle"), reward.Rank);
            this.ExecuteLoadListReward();
        }
    }
    
    public override void ListRewardRemoved(uFrame.MVVM.Views.ViewBase view) {
        base.ListRewardRemoved(view);
        // The base handler runs first, then the entry's game object is destroyed so a removed row
        // leaves the scene.
        UnityEngine.Object.Destroy(view.gameObject);
    }
}
