/*
 * Drives a loading screen with a progress bar and a cycling character card. StartLoading copies
 * the inspector card list and starts SwitchImage. Each pass shows the current card, advances the
 * wrapping index, and crossfades the new sprite in on BottomImage while TopImage fades out. After
 * the fade completes, TopImage takes the sprite and, when there is more than one card, the next
 * pass runs after SwitchImageDelay. OnDestroy unloads the card textures.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card's data; an empty CharCV clears the CV line.
/// </summary>
[Serializable]
public class LoadingInfo
{
    public string CharName;
    public string Speech;
    public string CharDescription;
    public Sprite CharImage;
    public string CharCV;
}

public class LoadingComponent : MonoBehaviour
{
    private const float MaxPercent = 100f;

    public const float SwitchImageTime = 1.4f;
    public const float SwitchImageDelay = 2f;

    public Image Background;
    public TMPro.TextMeshProUGUI InfoText;
    public Image TopImage;
    public Image BottomImage;
    public TMPro.TextMeshProUGUI Speech;
    public TMPro.TextMeshProUGUI CharDescription;
    public TMPro.TextMeshProUGUI CharName;
    public TMPro.TextMeshProUGUI CharCv;
    public List<LoadingInfo> LoadingInfoLocal;
    public Slider PercentBar;
    public Text PercentText;
    public GameObject LoadingMinPos;
    public GameObject LoadingIcon;
    public GameObject LoadingMaxPos;
    public GameObject LoadingPanel;
    public GameObject InfoPanel;

    /// <summary>
    /// Null until StartLoading, which OnDestroy checks for.
    /// </summary>
    List<LoadingInfo> _listLoadingInfo;
    int _loadingInfoIdx;

    /// <summary>
    /// Each card texture is unloaded and its reference cleared before UnloadUnusedAssets and
    /// GC.Collect run.
    /// </summary>
    public void OnDestroy()
    {
        GameUtil.DestroyObj(gameObject, true, true, true);

        if (_listLoadingInfo != null)
        {
            foreach (var info in _listLoadingInfo)
            {
                if (info != null && info.CharImage != null)
                {
                    GameUtil.UnloadResource(info.CharImage.texture);
                    info.CharImage = null;
                }
            }
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    public void StartLoading()
    {
        _listLoadingInfo = new List<LoadingInfo>();
        // Only the list is new; the entries are the same LoadingInfo objects, so OnDestroy
        // clearing CharImage also affects LoadingInfoLocal.
        _listLoadingInfo.AddRange(LoadingInfoLocal); // copy from local
        SwitchImage();
    }

    public void SetLoadingText(string text)
    {
        InfoText.text = text;
    }

    public void UpdatePercentBar(float percent)
    {
        // For example, 42.6 gives 0.426: the icon sits 42.6% of the way from min to max and the
        // text reads "43%". Any value over 100 shows as full.
        float fillPercent = Mathf.Clamp(percent, 0, MaxPercent) / MaxPercent;
        PercentBar.value = fillPercent;
        LoadingIcon.transform.localPosition = Vector3.Lerp(LoadingMinPos.transform.localPosition, LoadingMaxPos.transform.localPosition, fillPercent);
        PercentText.text = Mathf.RoundToInt(fillPercent * MaxPercent) + "%";
    }

    void SwitchImage()
    {
        // An empty list shows no card and starts no cycle.
        if (_listLoadingInfo.Count > 0)
        {
            var info = _listLoadingInfo[_loadingInfoIdx];

            var speech = info.Speech;
            var charName = info.CharName;
            var charDesc = info.CharDescription;
            var charCv = info.CharCV;
            // With 3 cards, index 2 wraps to 0.
            _loadingInfoIdx = (_loadingInfoIdx + 1) % _listLoadingInfo.Count;
            SwitchImage(info.CharImage);
            // The text changes 0.28 s into the 1.4 s crossfade.
            this.Delay(SwitchImageTime / 5, () =>
            {
                Speech.text = speech;
                CharDescription.text = charDesc;
                CharName.text = charName;
                if (charCv != string.Empty)
                {
                    CharCv.text = "CV:" + charCv;
                }
                else
                {
                    CharCv.text = string.Empty;
                }
            });
        }
    }

    void SwitchImage(Sprite sprite)
    {
        if (BottomImage == null || TopImage == null)
        {
            return;
        }

        SetSprite(BottomImage, sprite);
        Fade(TopImage, 1f, 0f, SwitchImageTime);
        Fade(BottomImage, 0, 1f, SwitchImageTime, () =>
        {
            SetSprite(TopImage, sprite);
            // A single card is shown once; otherwise each card lasts 1.4 s of fade plus 2 s of
            // delay.
            if (_listLoadingInfo.Count > 1)
            {
                // next
                this.Delay(SwitchImageDelay, SwitchImage);
            }
        });
    }

    /// <summary>
    /// A null sprite leaves the old one in place; SetNativeSize resizes the image to the new
    /// sprite.
    /// </summary>
    void SetSprite(Image image, Sprite sprite)
    {
        if (image == null || sprite == null)
        {
            return;
        }

        image.sprite = sprite;
        image.SetNativeSize();
    }

    void SetAlpha(Image image, float alpha)
    {
        if (image == null)
        {
            return;
        }

        var color = image.color;
        color.a = alpha;
        image.color = color;
    }

    /// <summary>
    /// The start alpha is applied at once before the DOTween fade. A null image skips both the fade
    /// and onSuccess, which stops the card cycle.
    /// </summary>
    void Fade(Image image, float from, float to, float time, Action onSuccess = null)
    {
        if (image == null)
        {
            return;
        }

        SetAlpha(image, from);
        image.DOFade(to, time).OnComplete(() =>
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        });
    }

    public void ShowLoadingPanel(bool show)
    {
        LoadingPanel.SetActive(show);
    }

    public void ShowInfoPanel(bool show)
    {
        InfoPanel.SetActive(show);
    }

    public void EnableBackground(bool enable)
    {
        Background.enabled = enable;
    }
}
