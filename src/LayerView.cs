/*
 * Drives a UI layer's sorting and visibility from its view model. Bind caches the Transform,
 * CanvasGroup, Canvas and RectTransform. IndexChanged uses the layer index for both canvas sorting
 * order and sibling order. VisibleChanged shows or hides the layer by turning raycasts and
 * interaction on or off and moving it off screen. Unless the layer keeps its custom resources, it
 * also loads or unloads the character and background loaders under its content view, finding them
 * once and reusing the result.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class LayerView : LayerViewBase
{
    private Transform _transform;
    protected RectTransform RectTransform;
    protected CanvasGroup CanvasGroup;
    protected Canvas Canvas;
    /// <summary>
    /// Filled the first time it is needed and then reused, so loaders added to the content view
    /// later are not seen.
    /// </summary>
    private CharacterLoader[] _characterLoaders;
    private BackgroundLoader[] _backgroundLoaders;
    /// <summary>
    /// Local position used for a hidden layer. It is 10000 units below the anchor, which moves the
    /// layer out of view without deactivating its GameObject.
    /// </summary>
    protected readonly Vector2 OffsetInactive = new Vector2(0, -10000);

    public override void Bind()
    {
        base.Bind();
        // These cached components can be null if the GameObject lacks them. Later handlers check
        // the ones they use before touching them.
        _transform = transform;
        CanvasGroup = GetComponent<CanvasGroup>();
        Canvas = GetComponent<Canvas>();
        RectTransform = GetComponent<RectTransform>();
    }

    public override void IndexChanged(int arg1)
    {
        base.IndexChanged(arg1);
        if(Canvas != null)
        {
            // A System layer keeps the sorting inherited from its parent canvas, and every other
            // layer sorts on its own. For example, IndexChanged(3) on a non-system layer sets
            // overrideSorting to true and sortingOrder to 3.
            if (Layer != null && Layer.LayerType == LayerType.System)
            {
                Canvas.overrideSorting = false;
            }
            else
            {
                Canvas.overrideSorting = true;
            }
            Canvas.sortingOrder = arg1;
        }

        // Indexes below 1 set sorting only. IndexChanged(0) sets sortingOrder 0 and returns before
        // changing the sibling order.
        if (arg1 < 1 || transform == null)
        {
            return;
        }

        if (_transform == null)
        {
            _transform = transform;
        }

        _transform.SetSiblingIndex(arg1);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (CanvasGroup == null || RectTransform == null)
        {
            return;
        }

        // Alpha is only forced to 0 when hiding. Showing the layer does not set alpha back to 1
        // here.
        if (!arg1)
        {
            CanvasGroup.alpha = 0;
        }

        CanvasGroup.blocksRaycasts = arg1;
        CanvasGroup.interactable = arg1;

        if (arg1)
        {
            // A visible layer goes back to its anchor at local (0, 0). A hidden one goes to
            // OffsetInactive.
            RectTransform.localPosition = Vector2.zero;
        }
        else
        {
            RectTransform.localPosition = OffsetInactive;
        }

        // Layers with KeepCustomResource set keep their loaded characters and backgrounds while
        // hidden.
        if (!Layer.KeepCustomResource)
        {
            LoadCustomCharacterInLayer(arg1);
            LoadCustomBackgroundInLayer(arg1);
        }
    }

    private void LoadCustomCharacterInLayer(bool isVisible)
    {
        // The search includes inactive children (the true argument). It only runs while the cache
        // is null and ContentView exists, so a later call can still fill the cache.
        if (_characterLoaders == null && Layer.ContentView != null)
        {
            _characterLoaders = Layer.ContentView.GetComponentsInChildren<CharacterLoader>(true);
        }

        if (_characterLoaders == null)
        {
            return;
        }

        foreach (CharacterLoader item in _characterLoaders)
        {
            // Loaders with AutoLoad set are skipped here, and null entries are skipped too.
            if (item != null && !item.AutoLoad)
            {
                if (isVisible)
                {
                    item.Load();
                }
                else
                {
                    item.Unload();
                }
            }
        }
    }

    private void LoadCustomBackgroundInLayer(bool isVisible)
    {
        if (_backgroundLoaders == null && Layer.ContentView != null)
        {
            // Same lazy, include-inactive search as for character loaders, with its own cache.
            _backgroundLoaders = Layer.ContentView.GetComponentsInChildren<BackgroundLoader>(true);
        }

        if (_backgroundLoaders == null)
        {
            return;
        }

        foreach (BackgroundLoader item in _backgroundLoaders)
        {
            if (item != null && !item.AutoLoad)
            {
                if (isVisible)
                {
                    item.Load();
                }
                else
                {
                    item.Unload();
                }
            }
        }
    }
}
