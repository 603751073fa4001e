/*
 * Shows one rank point row: a point icon whose image name comes from the resource config, a score
 * range, and the points given for it, refilled whenever the bound difficulty argument changes.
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

public class CastleRushRankPointView : CastleRushRankPointViewBase {
    
    public Image Icon;
    
    public Text txtScore;
    
    public Text txtPoint;
    
    protected override void Start() {
        base.Start();
        var setting = Service<MasterSettingService>.Instance.GetResourceConfig();
        // The icon stays hidden until the sprite callback assigns it, so no empty or stale image
        // shows while the sprite loads.
        this.Icon.enabled = false;
        AssetLoaderManager.Instance.LoadSprite(setting.GetImage("CastlePoint"), delegate(Sprite spr) {
                    this.Icon.sprite = spr;
                    this.Icon.enabled = true;
                }, false);
    }
    
    public override void InfoChanged(RushDifficultyArgument info) {
        // A null argument leaves both texts as they were.
        if ((info != null)) {
            // Start and End are each formatted, joined with a hyphen and passed as one argument,
            // so the localized template fills a single placeholder with the whole range.
            this.txtScore.text = string.Format(Localize.Get("CastleRushRankPointInfo_2"), (Service<CastleRushService>.Instance.FormatScore(info.Start) + ("-" + Service<CastleRushService>.Instance.FormatScore(info.End))));
            this.txtPoint.text = string.Format(Localize.Get("CastleRushRankPointPoint"), Service<CastleRushService>.Instance.FormatScore(info.Number));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
