using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Services;

/// <summary>
/// Confirms a hero rank-up by showing the hero before and after side by side, the gold price and
/// the holy water items the rank-up uses.
/// </summary>
public class PopupConfirmRankUpView : PopupConfirmRankUpViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transOldHero;
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transNewHero;
    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject goHeroAnimationPrefab;
    [Tooltip("Custom Holywater Prefab to clone when ViewModel has created")]
    public GameObject goHolyWaterPrefab;
    [Tooltip("Show price to UI")]
    public Text txtPrice;

    private ViewBase _oldViewBaseHero;
    private ViewBase _newViewBaseHero;

    /// <summary>
    /// Called after the view has been bound to the view model
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
    }

    /// <summary>
    /// Called after the view is bound to the view model and after all events have been registered
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        // Raised only once the popup is bound and its events are registered, so a tutorial step
        // waiting on this trigger finds the popup ready.
        TutorialTriggers.Set(TutorialTrigger.ShowRankUpConfirm);
    }
    
    /// <summary>
    /// Called when the visibility of this state has changed
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // The popup model is rebuilt on every show, so values left from the previous hero do not
        // carry over.
        if (arg1)
        {
            // init popup
            PopupConfirmRankUp.ExecuteInitPopupModel();
        }
        else
        {
          // Both hero views are torn down on hide, so the next show has to build fresh ones from
          // the new view models.
          DestroyHeroAnimtion(ref _oldViewBaseHero);
          DestroyHeroAnimtion(ref _newViewBaseHero);
        }
    }

  /// <summary>
  /// Unloads the skeleton animation before destroying the view, then clears the caller's field
  /// through ref so the next show creates the view again.
  /// </summary>
  private void DestroyHeroAnimtion(ref ViewBase viewBase)
  {
    if (viewBase!=null)
    {
 HeroAnimationView view = (HeroAnimationView)viewBase;
      view.ExecuteOnUnloadAnimation();
      ViewBase.DestroyViewBase(ref viewBase);
    }
  }

  /// <summary>
  /// Update the Price property to PriceChanged
  /// </summary>
    public override void PriceChanged(decimal arg1)
    {
        // The price goes through the localized gold format, so changing that key changes how the
        // number reads.
        ViewBase.SetText(txtPrice, arg1, Localize.Get("GOLD_FORMAT"));
    } 

    /// <summary>
    /// Update the NewHeroAnim property to NewHeroAnimChanged
    /// </summary>
    public override void NewHeroAnimChanged(HeroAnimationViewModel arg1)
    {
        // A null view model only means nothing is set yet, so the current hero view is kept rather
        // than cleared.
        if (arg1 == null) { return; }


        // The view is built only once per show and reused for later changes, so it stays under
        // transNewHero until the popup is hidden.
        if (_newViewBaseHero == null)
        {
            _newViewBaseHero = InstantiateView(goHeroAnimationPrefab, arg1);
            var go = _newViewBaseHero.gameObject;
            go.SetActive(true);
            go.transform.SetParent(transNewHero);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        var view = (HeroAnimationView)_newViewBaseHero;
        view.ExecuteOnLoadAnimation(arg1.Hero);
        // Each call adds one more subscription to the load-complete event, and each one moves the
        // skeleton onto the popup sorting layer.
        view.HeroAnimation
            .OnLoadComplete
            .Subscribe(command => { OnChangeLayer(command.Sender as HeroAnimationViewModel); });
        view.ExecuteOnInitHeroIcon();
        view.ExecuteOnInitSkillIcon();

    }

    /// <summary>
    /// Update the OldHeroAnim property to OldHeroAnimChanged
    /// </summary>
    public override void OldHeroAnimChanged(HeroAnimationViewModel arg1)
    {
        // Same flow as the new hero, but the view sits under transOldHero.
        if (arg1 == null) { return; }
        if (_oldViewBaseHero == null)
        {
            _oldViewBaseHero = InstantiateView(goHeroAnimationPrefab, arg1);
            var go = _oldViewBaseHero.gameObject;
            go.SetActive(true);
            go.transform.SetParent(transOldHero);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        var view = (HeroAnimationView) _oldViewBaseHero;
        view.ExecuteOnLoadAnimation(arg1.Hero);
        view.HeroAnimation
            .OnLoadComplete
            .Subscribe(command => { OnChangeLayer(command.Sender as HeroAnimationViewModel); });
        view.ExecuteOnInitHeroIcon();
        view.ExecuteOnInitSkillIcon();

    }

    /// <summary>
    /// Without this the skeleton draws on its own default layer and can end up behind the popup.
    /// </summary>
    private void OnChangeLayer(HeroAnimationViewModel viewModel)
    {
        if (viewModel != null)
        {
            viewModel.ExecuteOnChangeLayerRender(new SkeletonLayerOrder
            {
                LayerName = GameDefine.SORTING_LAYER_POPUP,
                OrderInLayer = GameDefine.ORDER_OF_SKELETON
            });
        }

    }

    /// <summary>
    /// Called when the OnConfirmYes Command is handled
    /// </summary>
    public override void OnConfirmYesExecuted(OnConfirmYesCommand command)
    {

    }

    /// <summary>
    /// Called when the OnConfirmNo Command is handled
    /// </summary>
    public override void OnConfirmNoExecuted(OnConfirmNoCommand command)
    {

    }

  private void OnUnloadAnim(ViewBase viewBase)
  {
    if (viewBase!=null)
    {
    var animationOldhero = (HeroAnimationView)viewBase;
    animationOldhero.HeroAnimation.ExecuteOnUnloadAnimation();
    viewBase = null;
    }
  }



    /// <summary>
    /// Instantiate a holy water item
    /// </summary>
    /// <param name="viewModel">The view model that was created</param>
    /// <returns></returns>
    public override ViewBase HolyWaterListCreateView (ViewModel viewModel)
    {
        return InstantiateView(goHolyWaterPrefab, viewModel);
    }

    /// <summary>
    /// Called when an element is added to the HolyWaterList collection
    /// </summary>
    /// <param name="view">The view that was instantiated and added</param>
    public override void HolyWaterListAdded(ViewBase view)
    {
    }

    /// <summary>
    /// Called when an element is removed from the HolyWaterList collection
    /// </summary>
    /// <param name="view">The view that will be destroyed, but is still exists until after this method has been called</param>
    public override void HolyWaterListRemoved(ViewBase view)
    {
        // Collection views are destroyed here by hand, so holy water items do not build up while
        // the popup stays open.
        Destroy(view.gameObject);
    }


  /// <summary>
  /// Called once to initialize the view model with a view
  /// </summary>
  protected override void InitializeViewModel(ViewModel model)
  {
    base.InitializeViewModel(model);
  }

  /// <summary>
  /// Called once to bind the view to the view model
  /// </summary>
  public override void Bind()
  {
    base.Bind();
  }
}
