using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales this object by the parent's size relative to a minimum size. The mode of the nearest
/// AspectRatioFitter decides which axis is used.
/// </summary>
public class AspectGameObject : MonoBehaviour
{
    private RectTransform _rectTransformParent;
    private AspectRatioFitter _aspectRatioFitter;
    public float MinYSize;
    public float MinXSize;
    public bool SelfRatio;

    void Start()
    {
        if (SelfRatio)
        {
            OnChangeRatio();
        }
    }

    [ContextMenu("OnChangeRatio")]
    public void OnChangeRatio()
    {
        _aspectRatioFitter = GetComponentInParent<AspectRatioFitter>();
        // The search starts at the parent, so transform.parent must not be null.
        _rectTransformParent = transform.parent.GetComponentInParent<RectTransform>();

        if (_rectTransformParent == null || _aspectRatioFitter == null)
        {
            return;
        }
        
        if (_aspectRatioFitter.aspectMode == AspectRatioFitter.AspectMode.WidthControlsHeight)
        {
            // The scale is set, not multiplied, so a second call keeps it. Height 1200 with MinYSize
            // 1000 sets the scale to 1.2. Other fitter modes leave the scale unchanged.
            var ratio = _rectTransformParent.sizeDelta.y / MinYSize;
            transform.localScale = new Vector3(ratio, ratio, 1f);
        }
        else if (_aspectRatioFitter.aspectMode == AspectRatioFitter.AspectMode.HeightControlsWidth)
        {
            var ratio = _rectTransformParent.sizeDelta.x / MinXSize;
            transform.localScale = new Vector3(ratio, ratio, 1f);
        }
    }
}
