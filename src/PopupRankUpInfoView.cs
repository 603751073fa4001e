/*
 * Shows up to three hero animations in left, center and right slots, plus two material request
 * panels, for a rank-up popup. While visible, each slot's view is built once from the shared
 * prefab under its transform and reloads its animation for every new model; once loading
 * completes, the skin and popup sorting layer are applied. Hiding unloads and destroys all three
 * slots. Showing hides both panels before initialising the popup, so only panels whose show
 * commands then run become visible. Material collection items use GoMaterialPrefab and are
 * destroyed on removal.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;

public class PopupRankUpInfoView : PopupRankUpInfoViewBase
{  
   public GameObject goHeroAnimationPrefab;
   public Transform tranLeft;
   public Transform tranCenter;
   public Transform tranRight;
   /// <summary>
   /// Slot fields start null and are passed by ref to InitView and DestroyHeroAnimtion, so InitView
   /// fills the field itself and DestroyViewBase receives the field, not a copy.
   /// </summary>
   private ViewBase _leftViewBase;
   private ViewBase _centerViewBase;
   private ViewBase _rightViewBase;
   public GameObject GoMaterialPrefab;
   public GameObject PanelMaterialRequest1;
   public GameObject PanelMaterialRequest2;
   
    /// <summary>
    /// Called when the visibility of this state has changed
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            // Panels are hidden first so a panel opened during an earlier showing stays hidden
            // unless its show command runs again.
            OnHidePanelMaterialRequest1();
            OnHidePanelMaterialRequest2();
            PopupRankUpInfo.Execute(new InitPopupCommonCommand());
        }
        else
        {
            DestroyHeroAnimtion(ref _leftViewBase);
            DestroyHeroAnimtion(ref _centerViewBase);
            DestroyHeroAnimtion(ref _rightViewBase);
        }
    }

    private void DestroyHeroAnimtion(ref ViewBase viewBase)
    {
        if (viewBase != null)
        {
            HeroAnimationView view = (HeroAnimationView)viewBase;
            // The animation is unloaded before its view object is destroyed.
            view.ExecuteOnUnloadAnimation();
            ViewBase.DestroyViewBase(ref viewBase);
        }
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


  /// <summary>
  /// Update the CenterHeroView property to CenterHeroViewChanged
  /// </summary>
  public override void CenterHeroViewChanged (HeroAnimationViewModel arg1)
  {
      // A null model keeps whatever view the slot already holds.
      if (arg1 == null) { return; }
      InitView(ref _centerViewBase, arg1, tranCenter);
  }

  /// <summary>
  /// Update the LeftHeroView property to LeftHeroViewChanged
  /// </summary>
  public override void LeftHeroViewChanged (HeroAnimationViewModel arg1)
  {
    if (arg1 == null) { return; }
    InitView(ref _leftViewBase, arg1, tranLeft);
  }

  /// <summary>
  /// Update the RightHeroView property to RightHeroViewChanged
  /// </summary>
  public override void RightHeroViewChanged (HeroAnimationViewModel arg1)
  {
    if (arg1 == null) { return; }
    InitView(ref _rightViewBase, arg1, tranRight);
  }

  private void InitView(ref ViewBase viewBase, HeroAnimationViewModel heroAnimation, Transform tran)
  {
    // Only the first non-null model builds the view; later ones reuse it and just load the new
    // hero's animation.
    if (viewBase == null)
    {
        viewBase = InstantiateView(goHeroAnimationPrefab, heroAnimation);
        var go = viewBase.gameObject;
        go.SetActive(true);
        go.transform.SetParent(tran);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }
    var view = (HeroAnimationView)viewBase;
    // Subscribing before the load call means a completion raised during that call is still caught;
    // Take(1) limits each call to one layer change, and AddTo ends the subscription when the view
    // is destroyed.
    view.HeroAnimation
        .OnLoadComplete
        .Take(1)
        .Subscribe(command =>
        {
            OnChangeLayer(command.Sender as HeroAnimationViewModel);
        })
        .AddTo(view);
    view.ExecuteOnLoadAnimation(heroAnimation.Hero);
  }

  private void OnChangeLayer(HeroAnimationViewModel viewModel)
  {
    if (viewModel != null)
    {
      // The skin is set from the hero's rarity, then the skeleton moves to the popup sorting layer
      // and order.
      viewModel.ExecuteOnChangeSkin(viewModel.Hero.SkinByRarity);
      viewModel.ExecuteOnChangeLayerRender(new SkeletonLayerOrder
      {
        LayerName = GameDefine.SORTING_LAYER_POPUP,
        OrderInLayer = GameDefine.ORDER_OF_SKELETON
      });
    }

  }
    
    
    
    public override void OnShowMaterialRequestRank1Executed(OnShowMaterialRequestRank1Command command)
    {
        base.OnShowMaterialRequestRank1Executed(command);
        ViewBase.SetActive(PanelMaterialRequest1,true);
    }
    public override void OnShowMaterialRequestRank2Executed(OnShowMaterialRequestRank2Command command)
    {
        base.OnShowMaterialRequestRank2Executed(command);
        ViewBase.SetActive(PanelMaterialRequest2,true);
    }

    public void OnHidePanelMaterialRequest1()
    {
        ViewBase.SetActive(PanelMaterialRequest1,false);
    }
    
    
    public void OnHidePanelMaterialRequest2()
    {
        ViewBase.SetActive(PanelMaterialRequest2,false);
    }
    
    public override ViewBase MaterialRankup1CreateView (ViewModel viewModel)
    {
        return InstantiateView(GoMaterialPrefab, viewModel);
    }

   
    /// <summary>
    /// Both rank material lists use the same prefab.
    /// </summary>
    public override ViewBase MaterialRankup2CreateView (ViewModel viewModel)
    {
        return InstantiateView(GoMaterialPrefab, viewModel);
    }

    public override void MaterialRankup1Removed(ViewBase view)
    {
        base.MaterialRankup1Removed(view);
        // The removed view still exists here, so its GameObject is destroyed after the base
        // handling.
        Destroy(view.gameObject);
    }

    public override void MaterialRankup2Removed(ViewBase view)
    {
        base.MaterialRankup2Removed(view);
        Destroy(view.gameObject);
    }

}
