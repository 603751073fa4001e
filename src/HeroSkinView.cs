/*
 * Shows a hero's skins. When the view becomes visible, it asks its view model to initialize. When
 * the hero animation or hero icon view model changes, it instantiates the matching prefab under
 * that prefab's anchor transform. Skin item views are created through the base InstantiateView and
 * destroyed when they leave the list. Each instantiation runs inside a coroutine wrapped as a
 * UniRx observable, whose completion calls an empty hook.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

/// <summary>
/// This View is Bound to the HeroSkinViewModel ViewModel
/// </summary>
public class HeroSkinView : HeroSkinViewBase
{
    public GameObject goHeroAnimPrefab;

    public GameObject goHeroIconPrefab;

    public Transform transHeroAnim;

    public Transform transHeroIcon;
    ViewBase _animViewBase;

    protected override void InitializeViewModel(ViewModel model)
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

        if (arg1)
        {
            HeroSkin.ExecuteOnInitHeroSkinModel();
        }
    }
    public override ViewBase SkinItemListCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }

    public override void SkinItemListAdded(ViewBase view)
    {
    }

    public override void SkinItemListRemoved(ViewBase view)
    {
        // Destroys the item's whole GameObject, because the base removal hook does nothing.
        Destroy(view.gameObject);
    }

    public override void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
        // A null model, as when the property is cleared, creates nothing and leaves any existing
        // child views in place.
        if (arg1 == null)
        {
            return;
        }
        Observable.FromCoroutine(() => InitView(goHeroAnimPrefab, arg1, Vector3.zero, true, transHeroAnim))
           .Subscribe(i => { }
           , () => InitViewComplete());
    }

    public override void OnHeroChangeSkinExecuted(OnHeroChangeSkinCommand command)
    {
    }

    public override void HeroIconChanged(HeroIconViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }
        Observable.FromCoroutine(() => InitView(goHeroIconPrefab, arg1, Vector3.zero, true, transHeroIcon))
           .Subscribe(i => { }
           , () => InitViewComplete());
    }
    void InitViewComplete()
    {
    }

    private IEnumerator InitView(GameObject prefab, ViewModel viewModel, Vector3 pos, bool active, Transform parent)
    {
        var viewBase = InstantiateView(prefab, viewModel);
        InitTrans(viewBase, pos, active, parent);
        // Yields one frame after instantiating, so the observable completes and InitViewComplete
        // runs on the following frame.
        yield return null;
    }
    void InitTrans(Component viewBase, Vector3 pos, bool active, Transform parent)
    {
        Transform t = viewBase.transform;
        t.SetParent(parent);
        t.localPosition = pos;
        t.gameObject.SetActive(active);
    }
}
