/*
 * Shows the purchase-success popup. After it appears, it loads the pass bonus's success background
 * sprite and plays the idle animation; when it is hidden, that sprite is released. Closing is
 * guarded: with an animator, the first request plays the SHOW trigger and the close command is
 * published only when the animation raises its custom event; without one, it closes at once.
 * _lastBgId and _lastBgRefId record the one sprite reference this view holds, and LoadImg and
 * ClearImg both work through them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassBonusBuySuccessView : PassBonusBuySuccessViewBase {
    public Image ImgBackground;
    public AnimatorHelper AnimtHelper;

    /// <summary>
    /// Id of the sprite held for ImgBackground; zero means none is held.
    /// </summary>
    private long _lastBgId;
    private long _lastBgRefId;

    /// <summary>
    /// Set by the first close request so that taps during the close animation are ignored; reset on
    /// every visibility change.
    /// </summary>
    private bool _isAnimShowed;
    
    public override void AfterShow() {
        base.AfterShow();

        MasterPassBonus passBonus = PassBonusBuySuccess.PassBonus;
        if (passBonus == null) {
            return;
        }

        LoadImg(ImgBackground, passBonus.BackgroundBuySuccess, ref _lastBgId, ref _lastBgRefId);

        if (AnimtHelper != null) {
            AnimtHelper.Play(TriggerName.IDLE.ToString());
        }
    }

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);

        _isAnimShowed = false;
        if (!arg1) {
            ClearImg(ref _lastBgId, _lastBgRefId);
        }
    }

    private void LoadImg(Image img, long id, ref long lastId, ref long lastRefId, bool isNativeSize = false) {
        if (img == null) {
            return;
        }

        // Loads only when the id differs, so showing the same bonus again keeps the held reference
        // instead of loading it twice.
        if (lastId != id) {
            ClearImg(ref lastId, lastRefId);

            lastId = id;
            lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, spr => {
                // The callback can run after the view has gone, so the image is checked again at
                // that point.
                if (img == null) {
                    return;
                }

                if (spr != null) {
                    SetImage(img, spr);
                    if (isNativeSize) {
                        img.SetNativeSize();
                    }
                    img.color = Color.white;
                }
                else {
                    // A failed load makes the image transparent, which hides any sprite still
                    // assigned to it.
                    img.color = Color.clear;
                }
            });
        }
    }

    private void ClearImg(ref long id, long refId) {
        // Zero means nothing is held, so a second call after clearing does nothing.
        if (id != 0) {
            AssetManager.Instance.UnloadSprite(id, refId);
            id = 0;
        }
    }

    public void CloseThisView() {
        if (AnimtHelper != null) {
            if (_isAnimShowed) {
                return;
            }

            _isAnimShowed = true;
            // The close command is not published here; OnCloseAnimationEvent publishes it when the
            // animation raises its custom event.
            AnimtHelper.OnCustomEvent1 = OnCloseAnimationEvent;
            AnimtHelper.Play(TriggerName.SHOW.ToString());
        }
        else {
            Publish(new ClosePopupCommand {
                ContentType = typeof(PassBonusBuySuccessViewModel)
            });
        }
    }

    private void OnCloseAnimationEvent(float value) {
        // The handler is detached first so that a repeated event cannot publish a second close.
        AnimtHelper.OnCustomEvent1 = null;
        Publish(new ClosePopupCommand {
            ContentType = typeof(PassBonusBuySuccessViewModel)
        });
    }
}
