using DG.Tweening;
using System.Linq;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// Strengthen screen that shows a hero box, either the shared preloaded one or a private copy, and
/// fades it in when shown.
/// </summary>
public class StrengthenCommonView : StrengthenCommonViewBase
{
    [Header("Custom view of HeroBox (if any)")]
    [Tooltip("Transform that hold herobox")]
    public RectTransform transHeroBoxHolder;
    [Tooltip("Prefab that will clone when ViewModel has created")]
    public GameObject goHeroBoxPrefab;

    [UnityEngine.HideInInspector]
    public ViewBase HeroBoxView;

    private Tweener _tweener;
    private CanvasGroup _canvasGroup;

    /// <summary>
    /// Update the BaseHero property to BaseHeroChanged
    /// </summary>
    public override void BaseHeroChanged(HeroIconViewModel arg1)
    {
    }

    /// <summary>
    /// Update the SuccessRate property to SuccessRateChanged
    /// </summary>
    public override void SuccessRateChanged(float arg1)
    {
    }

    /// <summary>
    /// Update the Price property to PriceChanged
    /// </summary>
    public override void PriceChanged(decimal arg1)
    {
    }

    /// <summary>
    /// Update the HeroBox property to HeroBoxChanged
    /// </summary>
    public override void HeroBoxChanged(HeroBoxViewModel arg1)
    {
        if (arg1 == null) { return; }


        // Falls back to this view's own rect when no holder is assigned.
        var parent = transHeroBoxHolder == null ? GetComponent<RectTransform>() : transHeroBoxHolder;
        // The shared hero box from the layer manager is used first; it is sized to fit here, but
        // its parent is left unchanged.
        HeroBoxView = LayerManagerViewModel.GetCommonView(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxView;
        if (HeroBoxView != null)
        {
            SetSize(HeroBoxView);
            if (_canvasGroup == null)
            {
                _canvasGroup = HeroBoxView.GetComponent<CanvasGroup>();
            }
        }
        else
        {
            // Without a shared box, a private box is made from the assigned prefab, or from the
            // view the resolver finds for this view model.
            if (goHeroBoxPrefab == null)
            {
                goHeroBoxPrefab = ViewService.ViewResolver.FindView(arg1);
            }
            var viewBase = ViewBase.InitView(this, goHeroBoxPrefab, arg1, Vector3.zero,
                Vector3.one, parent);
            SetSize(viewBase);
        }
        
    }

    /// <summary>
    /// Update the NewUserHero property to NewUserHeroChanged
    /// </summary>
    /// <param name="arg1"></param>
    public override void NewUserHeroChanged(UserHero arg1)
    {
    }

    /// <summary>
    /// Update the OldUserHero property to OldUserHeroChanged
    /// </summary>
    /// <param name="arg1"></param>
    public override void OldUserHeroChanged(UserHero arg1)
    {
    }

    /// <summary>
    /// Called when a command derived from SetBaseHeroBase is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command)
    {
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
    /// Called when the visibility of this state has changed
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

    }

  private void SetSize(ViewBase viewBase)
  {
    if (viewBase != null)
    {
      var parent = transHeroBoxHolder == null ? GetComponent<RectTransform>() : transHeroBoxHolder;
      var rect = viewBase.transform.GetComponent<RectTransform>();
      // The box takes the holder's size, and its anchored position unless it is the holder's child,
      // so the holder and the box must use matching anchors for the box to line up.
      rect.anchoredPosition = rect.parent == parent ? Vector2.zero : parent.anchoredPosition;
      rect.sizeDelta = parent.sizeDelta;
    }
  }




  /// <summary>
  /// Called after the view is bound to the view model and after all events have been registered
  /// </summary>
  public override void AfterShow()
  {
    base.AfterShow();
    // Fades only when the shared box belongs to this screen's view model, so one screen does not
    // fade a box another screen owns.
    if (StrengthenCommon.HeroBox!=null && HeroBoxView != null && StrengthenCommon.HeroBox.ParentModel==StrengthenCommon)
    {
      if (_tweener != null)
      {
        // Stops an earlier fade that is still running so two tweens do not fight over the alpha.
        _tweener.Kill();
      }
        // The box is hidden at the start of the fade and made active again only when the fade
        // finishes.
        Utilities.SetActiveCanvasGroup(_canvasGroup,false);
        _tweener = DOTween.To((float val) =>
        {
            _canvasGroup.alpha = val;
        }, 0, 1, GameDefine.TRANSITION_DURATION)
            .OnComplete(() =>
            {
                Utilities.SetActiveCanvasGroup(_canvasGroup,true);
            });
    }
    }

    /// <summary>
    /// Called just before the view should close
    /// </summary>
    public override void BeforeClose()
    {
        base.BeforeClose();
        // The same ownership check as on show; the box is hidden and any running fade is stopped
        // as the screen closes.
        if (StrengthenCommon.HeroBox != null && HeroBoxView != null && StrengthenCommon.HeroBox.ParentModel == StrengthenCommon)
        {
            if (_tweener != null)
            {
                _tweener.Kill();
            }
            Utilities.SetActiveCanvasGroup(_canvasGroup, false);
        }
       
    }
}
