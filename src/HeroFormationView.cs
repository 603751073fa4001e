/*
 * Shows the hero formation screen. Becoming visible requests the formation data. Selecting any
 * formation card that exists at bind time triggers the screen's own selection command. When the
 * battle deck view model changes, its view is created as this object's first child, and the deck
 * is loaded once that is done.
 */
using System;
using System.Collections;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HeroFormationView : HeroFormationViewBase
{
    public override void AfterBind()
    {
        base.AfterBind();
        // Only formations in the collection at AfterBind get this subscription; any
        // SelectFormation command on them runs ExecuteSelectHeroFormation.
        foreach (var item in HeroFormation.Formations)
        {
            item.SelectFormation.Subscribe(command =>
            {
                HeroFormation.ExecuteSelectHeroFormation();
            });
        }
    }

    #region FormationsView
    public override uFrame.MVVM.Views.ViewBase FormationsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void FormationsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        
    }

    public override void FormationsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        
    }
	
    #endregion

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            ExecuteLoadHeroFormation();
        }
    }

    public override void BattleDeckChanged(HeroBattleDeckViewModel arg1)
    {
        base.BattleDeckChanged(arg1);
        // The coroutine builds and places the deck view. ExecuteLoadBattleDeck is the completion
        // callback, so it runs only after the coroutine's one-frame yield ends.
        Observable.FromCoroutine(() => InitBattleDeckView(arg1, Vector3.zero), false).Subscribe(i => { }, HeroFormation.BattleDeck.ExecuteLoadBattleDeck);
    }

    IEnumerator InitBattleDeckView(uFrame.MVVM.ViewModels.ViewModel viewModel, Vector3 pos, bool active = true)
    {
        var view = InstantiateView(viewModel);
        InitTrans(view, pos, active);
        yield return null;
    }

    /// <summary>
    /// SetSiblingIndex(0) makes the view the first child, so later siblings draw over it. Scale is
    /// reset to one and the position set to pos.
    /// </summary>
    void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        var transformLocal = viewBase.transform;
        transformLocal.SetParent(gameObject.transform);
        transformLocal.localScale = Vector3.one;
        transformLocal.localPosition = pos;
        transformLocal.SetSiblingIndex(0);
        transformLocal.gameObject.SetActive(active);
    }
}
