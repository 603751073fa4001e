/*
 * Hosts the gacha reveal animations. Whenever one of the five child view models on GachaAnimation
 * is set, it instantiates the matching prefab under this object and then tells that child its view
 * is ready. Each handler wraps instantiation in a one-frame coroutine through
 * Observable.FromCoroutine. The completion callback then executes the child's done command, so
 * that command arrives the frame after the view exists. Hiding this view hides every child that is
 * set.
 */
using System.Collections;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UnityEngine;
using UniRx;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// View GachaAnimation.
/// </summary>
public class GachaAnimationView : GachaAnimationViewBase
{
    /// <summary>
    /// One prefab per child view model; the hero and new-hero views start active, and the other
    /// three start inactive.
    /// </summary>
    public GameObject PrefabGachaHeroAnim;
    public GameObject PrefabGachaNewHeroAnim;
    public GameObject PrefabGachaNewMultiHeroAnim;
    public GameObject PrefabGachaNewEquipAnim;
    public GameObject PrefabGachaNewMultiEquipAnim;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
        // GachaHero must be set whenever the view is hidden, while the other four children are
        // skipped when null.
        if (!arg1)
        {
            GachaAnimation.GachaHero.Visible = false;
            if (GachaAnimation.GachaNewMultiHero != null)
            {
                GachaAnimation.GachaNewMultiHero.Visible = false;
            }
            if (GachaAnimation.GachaNewHero != null)
            {
                GachaAnimation.GachaNewHero.Visible = false;
            }
            if (GachaAnimation.GachaNewEquip != null)
            {
                GachaAnimation.GachaNewEquip.Visible = false;
            }
            if (GachaAnimation.GachaNewMultiEquip != null)
            {
                GachaAnimation.GachaNewMultiEquip.Visible = false;
            }
        }
    }

    /// <summary>
    /// Instantiates, places and sets activity, then waits one frame so the completion callback runs
    /// a frame later; active defaults to true.
    /// </summary>
    private IEnumerator InitView(uFrame.MVVM.ViewModels.ViewModel viewModel, Vector3 pos, GameObject prefab, bool active = true)
    {
        var viewBase = InstantiateView(prefab, viewModel);
        InitTrans(viewBase, pos, active);
        yield return null;
    }

    /// <summary>
    /// Parents the view under this view, resets its scale to one and sets its local position before
    /// applying active; every caller passes the origin.
    /// </summary>
    void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        var trans = viewBase.transform;
        trans.SetParent(gameObject.transform);
        trans.localScale = Vector3.one;
        trans.localPosition = pos;
        trans.gameObject.SetActive(active);
    }

    public override void GachaNewMultiHeroChanged(GachaNewMultiHeroAnimViewModel arg1)
    {
        // A null view model means the child was cleared, so no view is made and no done command
        // runs.
        if (arg1 == null)
        {
            return;
        }

        // The empty onNext ignores the coroutine's value, and the second argument runs on
        // completion.
        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, PrefabGachaNewMultiHeroAnim, false))
            .Subscribe(_ => { }, InitGachaNewMultiHeroViewDone);
    }

    public override void GachaHeroChanged(GachaHeroAnimViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, PrefabGachaHeroAnim, true))
            .Subscribe(_ => { }, InitGachaHeroViewDone);
    }

    public override void GachaNewHeroChanged(GachaNewHeroAnimViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, PrefabGachaNewHeroAnim, true))
            .Subscribe(_ => { }, InitGachaNewHeroViewDone);
    }

    public override void GachaNewEquipChanged(GachaNewEquipAnimViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, PrefabGachaNewEquipAnim, false))
            .Subscribe(_ => { }, InitGachaNewEquipViewDone);
    }

    public override void GachaNewMultiEquipChanged(GachaNewMultiEquipAnimViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, PrefabGachaNewMultiEquipAnim, false))
            .Subscribe(_ => { }, InitGachaNewMultiEquipViewDone);
    }

    // Init finished
    private void InitGachaNewMultiHeroViewDone()
    {
        // Reads the child from GachaAnimation at completion time rather than the argument that was
        // passed to the changed handler.
        GachaAnimation.GachaNewMultiHero.ExecuteLoadNewMultiHeroDone();
    }

    private void InitGachaHeroViewDone()
    {
        GachaAnimation.GachaHero.ExecuteLoadGachaHeroDone();
    }

    private void InitGachaNewHeroViewDone()
    {
        GachaAnimation.GachaNewHero.ExecuteLoadNewHeroAnimDone();
    }

    private void InitGachaNewEquipViewDone()
    {
        GachaAnimation.GachaNewEquip.ExecuteShowNewEquipDone();
    }

    private void InitGachaNewMultiEquipViewDone()
    {
        GachaAnimation.GachaNewMultiEquip.ExecuteShowNewMultiEquipDone();
    }
}
