/*
 * Fades a black cover in and out with DOTween. To show, the rect is stretched past its parent and
 * its alpha is tweened up to a semi-opaque value. To hide, the alpha is tweened to zero and, only
 * when that finishes, the rect is moved far offscreen. Start must have found the Image and
 * RectTransform, or calls do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BlackCoverHandler : MonoBehaviour
{
    private Image _imgCover;
    private RectTransform _rectCover;
    private Tweener _tweenerCover;

    private static readonly Color ColorActive = new Color(0, 0, 0, 0.627451f);
    private static readonly Color ColorInActive = new Color(0, 0, 0, 0f);
    /// <summary>
    /// Used for both offsetMin and offsetMax, which pushes the whole rect 10000 units below its
    /// anchors.
    /// </summary>
    private static readonly Vector2 OffsetInactive = new Vector2(0, -10000);
    /// <summary>
    /// With offsetMax set to the negative of this, the cover reaches 100 units past each side of
    /// the parent and 160 units past the top and bottom.
    /// </summary>
    private static readonly Vector2 OffsetMin = new Vector2(-100, -160);

    public void Start()
    {
        this._imgCover = this.GetComponent<Image>();
        this._rectCover = this.GetComponent<RectTransform>();
    }

    public void VisibleChanged(bool arg1)
    {
        this.ShowCover(arg1);
    }

    private void ShowCover(bool arg1)
    {
        if (this._imgCover == null || this._rectCover == null)
            return;

        if (this._tweenerCover != null)
        {
            // Killing the running tween also drops a pending hide OnComplete, so a show that
            // starts mid-fade-out is not moved offscreen afterwards.
            this._tweenerCover.Kill();
        }

        if (arg1)
        {
            ShowCover(true, OffsetMin);

            this._tweenerCover = this._imgCover
                .DOColor(ColorActive, 0.5f)
                .SetUpdate(true);
        }
        else
        {
            this._tweenerCover = this._imgCover
                .DOColor(ColorInActive, 0.5f)
                .SetUpdate(true)
                .OnComplete(this.ShowCoverDone);
        }
    }

    private void ShowCover(bool arg1, Vector2 offsetMin)
    {
        if (arg1)
        {
            this._rectCover.offsetMin = offsetMin;
            this._rectCover.offsetMax = -offsetMin;
        }
        else
        {
            this._rectCover.offsetMin = OffsetInactive;
            this._rectCover.offsetMax = OffsetInactive;
        }
    }

    private void ShowCoverDone()
    {
        this.ShowCover(false, OffsetMin);
    }
}
