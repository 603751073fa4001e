/*
 * Shows a leader swap, with one hero icon for the old leader and one for the new, plus a formatted
 * leader-skill description for each. Each icon view is created once from heroIconPrefab and then
 * refreshed in place. Becoming visible triggers RefeshLeaderSkillData, which reads
 * ChangeLeader.LeaderOld and LeaderNew through HeroService.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.Services;

public class ChangeLeaderView : ChangeLeaderViewBase
{
    public GameObject heroIconPrefab;
    public Transform TransNewLeader;
    public Transform TransOldLeader;
    public UnityEngine.UI.Text SkillLeaderDesOld;
    public UnityEngine.UI.Text SkillLeaderDesNew;

    Transform transParent;
    /// <summary>
    /// Created lazily from the first non-null icon model and reused for every later change.
    /// </summary>
    private ViewBase _newLeader;
    private ViewBase _oldLeader;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            RefeshLeaderSkillData();
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void LeaderIconNewChanged(HeroIconViewModel arg1)
    {
        base.LeaderIconNewChanged(arg1);
        this.transParent = TransNewLeader;
        // A null model leaves any existing icon as it was.
        if (arg1 == null)
            return;

        // Instantiate once, parent it under the slot anchor, and reset local position and scale so
        // it sits at the slot's origin at natural size.
        if (this._newLeader == null)
        {
            this._newLeader = this.InstantiateView(this.heroIconPrefab, arg1);
            var gameObject = this._newLeader.gameObject;
            gameObject.SetActive(true);
            gameObject.transform.SetParent(this.TransNewLeader);
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localScale = Vector3.one;
        }

        if (this._newLeader != null)
        {
            SetActive(this._newLeader.gameObject, true);

            // The view stays bound to the model it was created with; later models only hand over
            // their Hero, and the init command makes the icon redraw from it.
            var heroIcon = this._newLeader as HeroIconView;
            heroIcon.HeroIcon.Hero = arg1.Hero;
            heroIcon.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }

    public override void LeaderIconOldChanged(HeroIconViewModel arg1)
    {
        base.LeaderIconOldChanged(arg1);
        if (arg1 == null)
            return;

        // Same create-once-then-reuse flow as the new-leader icon, anchored under TransOldLeader.
        if (this._oldLeader == null)
        {
            this._oldLeader = this.InstantiateView(this.heroIconPrefab, arg1);
            var gameObject = this._oldLeader.gameObject;
            gameObject.SetActive(true);
            gameObject.transform.SetParent(this.TransOldLeader);
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localScale = Vector3.one;
        }

        if (this._oldLeader != null)
        {
            SetActive(this._oldLeader.gameObject, true);

            var heroIcon = this._oldLeader as HeroIconView;
            heroIcon.HeroIcon.Hero = arg1.Hero;
            heroIcon.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }
    /// <summary>
    /// Both texts share one localized template, and each leader's description is passed as its
    /// single format argument.
    /// </summary>
    public void RefeshLeaderSkillData()
    {
        var dataOld = Service<HeroService>.Instance.GetLeaderSkillDescription(ChangeLeader.LeaderOld);
        var dataNew = Service<HeroService>.Instance.GetLeaderSkillDescription(ChangeLeader.LeaderNew);
        var format = Localize.Get("Hero_Detail_Leader_Skill_Des");
        SkillLeaderDesOld.text = string.Format(format, dataOld);
        SkillLeaderDesNew.text = string.Format(format, dataNew);
    }
}
