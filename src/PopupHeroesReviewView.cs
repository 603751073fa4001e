/*
 * Shows a review list of heroes. Binding requests all heroes and marks the view model initialized,
 * and the list is requested again each later time the popup becomes visible. Each hero box view
 * model that arrives becomes a view built from the prefab and parented under this popup at the
 * origin with unit scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UniRx;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class PopupHeroesReviewView : PopupHeroesReviewViewBase
{
    public GameObject HeroBoxReviewPrefab;


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        PopupHeroesReview.ExecuteLoadAllHero();
        PopupHeroesReview.IsInited = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        // Until AfterBind sets IsInited, visibility changes do not trigger a load.
        if (PopupHeroesReview.IsInited && arg1)
        {
            PopupHeroesReview.ExecuteLoadAllHero();
        }
    }

    public override void HeroBoxChanged(HeroBoxViewModel arg1)
    {
        if (arg1 == null) return;
        // Creation runs as a coroutine: the view is built on the first step, which then yields one
        // frame.
        Observable.FromCoroutine(() => InitView(arg1, Vector3.zero, true), false).Subscribe(
            i =>
            {
            }, InitViewComplete);

    }
    private IEnumerator InitView(ViewModel viewModel, Vector3 pos, bool active = true)
    {
        var viewBase = InstantiateView(HeroBoxReviewPrefab, viewModel);
        InitTrans(viewBase, pos, active);
        yield return null;
    }

    private void InitViewComplete()
    {
    }

    /// <summary>
    /// The view is placed at the given local position with unit scale under this popup, then its
    /// active state is set.
    /// </summary>
    private void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        var trans = viewBase.transform;
        trans.SetParent(gameObject.transform);
        trans.localScale = Vector3.one;
        trans.localPosition = pos;
        trans.gameObject.SetActive(active);
    }
}
