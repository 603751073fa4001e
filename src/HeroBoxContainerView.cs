using DG.Tweening;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public partial class HeroBoxContainerView : HeroBoxContainerViewBase {
    /// <summary>
    /// custom view of herobox that will be used instead (optional)
    /// </summary>
    [HideInInspector]
    public ViewBase heroBoxContainerViewBase;

    /// <summary>
    /// the transform that hold goHeroBoxPrefab instance
    /// </summary>
    [HeaderAttribute("Custom view of HeroBox (if any)")]
    [Tooltip("Transform that hold herobox")]
    public RectTransform transHeroBoxHolder;

    /// <summary>
    /// the prefab of herobox that will be instance and added to transHeroBoxHolder
    /// </summary>
    [Tooltip("Prefab that will clone when ViewModel has created")]
    public GameObject goHeroBoxPrefab;

    private Tweener _tweener;
    private CanvasGroup _canvasGroup;

    /// <summary>
    /// this attribute will hold ViewModel.View
    /// </summary>
    [HideInInspector]
    public ViewBase HeroBoxView;

    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    public override void Bind() {
        base.Bind();
    }
    public void Awake() {
    }

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
    }

    /// <summary>
    /// Fades the shared hero box in, but only while it is parented to this container. Any running
    /// fade is killed first so two tweens never write alpha at the same time.
    /// </summary>
    public void UpdateUIAfterShow() {

        if (HeroBoxContainer.HeroBox != null && HeroBoxView != null
            && HeroBoxContainer.HeroBox.ParentModel == HeroBoxContainer) {
            if (_tweener != null) {
                _tweener.Kill();
            }
            // The canvas group stays inactive during the fade and becomes active only when the
            // alpha reaches 1.
            Utilities.SetActiveCanvasGroup(_canvasGroup, false);
            _tweener = DOTween.To((val) => { _canvasGroup.alpha = val; }, 0, 1, GameDefine.TRANSITION_DURATION)
                .OnComplete(() => {
                    Utilities.SetActiveCanvasGroup(_canvasGroup, true);
                });
        }
    }

    public override void AfterShow() {
        base.AfterShow();

        this.UpdateUIAfterShow();
    }

    public override void BeforeClose() {
        base.BeforeClose();
        // Stops the fade and deactivates the box, with the same parent check as showing.
        if (HeroBoxContainer.HeroBox != null && HeroBoxView != null
           && HeroBoxContainer.HeroBox.ParentModel == HeroBoxContainer) {
            if (_tweener != null) {
                _tweener.Kill();
            }
            Utilities.SetActiveCanvasGroup(_canvasGroup, false);
        }
    }

    public override void HeroBoxChanged(HeroBoxViewModel arg1) {

        if (arg1 == null) {
            return;
        }

        RectTransform trans = transHeroBoxHolder == null ? GetComponent<RectTransform>() : transHeroBoxHolder;

        // A preloaded common hero box is reused when one is present. It is only sized to the
        // holder, and no new view is instantiated.
        HeroBoxView = LayerManagerViewModel.GetCommonView(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxView;

        if (HeroBoxView != null) {
            SetSize(HeroBoxView);

            if (_canvasGroup == null) {
                _canvasGroup = HeroBoxView.GetComponent<CanvasGroup>();
            }
            return;
        }

        if (goHeroBoxPrefab == null) {
            // With no prefab assigned, the view resolver picks one from the view model type.
            goHeroBoxPrefab = ViewService.ViewResolver.FindView(arg1);
        }

        ViewBase view = ViewBase.InitView(this, goHeroBoxPrefab, arg1, Vector3.zero, Vector3.one, trans);

        SetSize(view);
    }

    /// <summary>
    /// Matches the view's size to the holder, or to this transform when no holder is set, and its
    /// anchored position too unless it is that transform's child (then zero). Each value is written
    /// only when it differs.
    /// </summary>
    private void SetSize(ViewBase viewBase) {

        if (viewBase != null) {
            RectTransform trans = transHeroBoxHolder == null ? GetComponent<RectTransform>() : transHeroBoxHolder;
            RectTransform t = viewBase.transform.GetComponent<RectTransform>();

            Vector2 position = t.parent == trans ? Vector2.zero : trans.anchoredPosition;
            if (!Utilities.Vector2Equal(t.anchoredPosition, position)) {
                t.anchoredPosition = position;
            }

            if (!Utilities.Vector2Equal(t.sizeDelta, trans.sizeDelta)) {
                t.sizeDelta = trans.sizeDelta;
            }
        }
    }

    public override void AfterClose() {
        base.AfterClose();
    }
}
