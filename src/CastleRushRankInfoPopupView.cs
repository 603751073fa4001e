/*
 * Loads the rank info popup's tabs on demand: each time the popup becomes visible it loads the
 * easy reward list at once and attaches the loads for the other tabs to their tab switches.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;

public class CastleRushRankInfoPopupView : CastleRushRankInfoPopupViewBase {
    
    public TabManager MainTab;
    
    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
        if (arg1) {
            this.ExecuteLoadRewardEasy();
            // Each tab name gets its own loader through OnSwitchOnce, so Normal rewards, rank
            // scores and both point tables are requested through the tab switch rather than when
            // the popup opens.
            this.MainTab.OnSwitchOnce("Normal", delegate() {
                        this.ExecuteLoadRewardNormal();
                    });
            this.MainTab.OnSwitchOnce("Rank", delegate() {
                        this.ExecuteLoadRankScore();
                    });
            this.MainTab.OnSwitchOnce("Point", delegate() {
                        this.ExecuteLoadRankPointEasy();
                        this.ExecuteLoadRankPointNormal();
                    });
        }
    }
}
