/*
 * Drives a battle loading screen. After binding, it picks a random loading style from master data,
 * fills in character-intro or tip text, asks the view model to load its data and a hero animation,
 * and installs a callback through which the loader reports progress counts. Changes to
 * CurrentProcess or CompleteProcess set a target fill ratio, and Update eases the fill bar and the
 * hero marker toward it each frame. The hero animation view is created when the first hero view
 * model arrives and is hidden when that model is cleared. A character sprite loaded by reference
 * is unloaded when it is replaced or when the view is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using DG.Tweening;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using UniRx;
using TMPro;

public class LoadingForBattleView : LoadingForBattleViewBase
{
    public GameObject TypeCharIntro;
    public RectTransform Loading;
    public GameObject TypeTips;
    public Image ProcessValueImage;
    public RectTransform ProcessBackground;
    public GameObject HeroLoadingAnimation;
    public GameObject HeroLoadingAnimationAnchor;
    public GameObject CharCvGameObject;
    public GameObject TipCvGameObject;
    public TextMeshProUGUI Speech;
    public TextMeshProUGUI CharName;
    public TextMeshProUGUI CharDes;
    public TextMeshProUGUI CharCV;
    public Image CharImg;
    public TextMeshProUGUI TipName;
    public TextMeshProUGUI TipDes;
    public TextMeshProUGUI TipCV;

    /// <summary>
    /// Width of the progress background, measured once in AfterBind. It maps a 0..1 ratio to an x
    /// offset centred on the bar.
    /// </summary>
    private float processBackgroundWidth;

    private HeroAnimationView heroAnimation;

    /// <summary>
    /// Stays false until the end of AfterBind, so progress changes raised during binding do not
    /// start the bar animation.
    /// </summary>
    private bool isInited = false;

    /// <summary>
    /// Id and reference id of the character sprite currently shown. A _charId of 0 means no sprite
    /// is held.
    /// </summary>
    private long _charRefId, _charId;

    /// <summary>
    /// _target is the fill ratio to reach, _value is the ratio currently shown, and _isUpdatingUi
    /// tells Update whether it is still easing toward the target.
    /// </summary>
    private float _target;
    private float _value;
    private bool _isUpdatingUi;

    public override void Update()
    {
        base.Update();
        if (_isUpdatingUi)
        {
            // A target of exactly 1 snaps the bar full at once instead of easing, so completion
            // shows on the next frame.
            if (Math.Abs(_target - 1) < float.Epsilon)
                _value = _target;
            else
            {
                // Each frame this moves a fraction of the remaining gap equal to 5 times
                // deltaTime. At 60 fps that is about 8%, so easing from 0.2 toward 0.6 gives about
                // 0.233. The clamp below stops a large deltaTime from overshooting.
                _value += (_target - _value) * Time.deltaTime * 5;
                if (_value > _target)
                    _value = _target;
            }
            ProcessValueImage.fillAmount = _value;
            // Maps the ratio to an offset from the bar's centre. With a background 400 wide, 0
            // gives -200, 0.5 gives 0 and 1 gives 200.
            UpdatePositionHeroLoading(processBackgroundWidth * _value - processBackgroundWidth * 0.5f);
            // Easing stops only once the value reaches 1; below that, Update keeps writing the bar
            // every frame. Resetting _value to 0 makes the next run start from an empty bar.
            if (_value >= 1)
            {
                _isUpdatingUi = false;
                _value = 0;
            }
        }
    }

    void UpdateProcessUi()
    {
        if (isInited)
        {
            // A CompleteProcess of 0 is skipped, which avoids dividing by zero and keeps the
            // previous target.
            if (LoadingForBattle.CompleteProcess > 0)
            {
                if (ProcessValueImage != null)
                {
                    // The counts are cast to float before dividing, so 3 of 4 gives 0.75 rather
                    // than integer 0.
                    _target =
                        ((float)LoadingForBattle.CurrentProcess / LoadingForBattle.CompleteProcess);
                    _isUpdatingUi = true;
                }
            }
        }
    }

    public override void CompleteProcessChanged(int arg1)
    {
        UpdateProcessUi();
    }

    public override void CurrentProcessChanged(int arg1)
    {
        UpdateProcessUi();
    }

    public override void HeroLoadingChanged(HeroAnimationViewModel arg1)
    {
        if (arg1 != null)
        {
            if (heroAnimation == null)
            {
                // Only the first non-null hero view model creates a view. Later ones leave the
                // existing view as it is, and a null value hides the view without destroying it.
                heroAnimation = InstantiateView(HeroLoadingAnimation, arg1) as HeroAnimationView;
                if (heroAnimation != null)
                {
                    // Each time the hero animation finishes loading, the walk animation is
                    // requested on the sender's view model.
                    heroAnimation.HeroAnimation.OnLoadComplete.Subscribe(command =>
                    {
                        OnChangeAnim(command.Sender as HeroAnimationViewModel);
                    });

                    heroAnimation.transform.SetParent(HeroLoadingAnimationAnchor.transform);
                    heroAnimation.transform.localPosition = Vector3.zero;
                    heroAnimation.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
        else
        {
            if (heroAnimation !=null )
            {
                heroAnimation.gameObject.SetActive(false);
            }
        }
    }

    void OnChangeAnim(HeroAnimationViewModel viewModel)
    {
        if (viewModel != null)
            viewModel.ExecuteOnChangeAnimation("walk");
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // The whole game object follows the Visible flag, and a screen view is logged each time it
        // becomes visible.
        gameObject.SetActive(arg1);

        if (arg1)
        {
            GoogleAnalyticHelper.Instance.LogScreen("Loading_Battle");
        }

    }

    public override void AfterBind()
    {
        base.AfterBind();
        // Order matters here. The loading type is chosen first because both the data request and
        // ShowDataLoading read LoadingBattleType. isInited is set last so that progress updates
        // wait for the measured bar width.
        RandomTypeLoading();
        LoadingForBattle.ExecuteLoadDataForLoading(LoadingForBattle.LoadingBattleType);
        ShowDataLoading(LoadingForBattle.LoadingBattleType);
        // Lets the loader push progress through UpdateProcess, which writes both counts back to
        // the view model and so triggers the change handlers.
        LoadingForBattle.UpdateProcess = UpdateProcess;
        LoadingForBattle.ExecuteLoadHeroAnimationLoading();
        processBackgroundWidth = ProcessBackground.GetWidth();
        isInited = true;
    }

    void ShowDataLoading(LoadingBattleType type)
    {
        if (type == LoadingBattleType.CharIntro)
        {
            Speech.text = LoadingForBattle.Speech;
            CharName.text = LoadingForBattle.CharName;
            CharDes.text = LoadingForBattle.CharDes;
            // An image id of 0 skips loading, so any earlier sprite stays on screen.
            if (LoadingForBattle.CharImg != 0)
            {
                LoadImg(CharImg, LoadingForBattle.CharImg);
            }
            if (string.IsNullOrEmpty(LoadingForBattle.CharCV))
            {
                CharCvGameObject.SetActive(false);
            }
            else
            {
                CharCvGameObject.SetActive(true);
                if (LoadingForBattle.CharCV != string.Empty)
                {
                    CharCV.text = "CV:" + LoadingForBattle.CharCV;
                }
                else
                {
                    CharCV.text = string.Empty;
                }
            }

        }
        else if (type == LoadingBattleType.Tips)
        {
            TipName.text = LoadingForBattle.TipName;
            TipDes.text = LoadingForBattle.TipDes;
            if (string.IsNullOrEmpty(LoadingForBattle.TipCV))
            {
                TipCvGameObject.SetActive(false);
            }
            else
            {
                TipCvGameObject.SetActive(true);
                TipCV.text = LoadingForBattle.TipCV;
            }

        }
    }

    private void LoadImg(Image img, long id)
    {
        // Asking again for the sprite already shown returns at once, so it is not loaded a second
        // time.
        if (id == _charId && id != 0) return;
        // The old sprite is released inside the callback, after the new one has arrived, so the
        // old one stays displayed until its replacement is ready.
        AssetManager.Instance.LoadSpriteWithReference(id, (refId, spr) =>
        {
            ClearCharImg();
            img.sprite = spr;
            _charId = id;
            _charRefId = refId;
        });
    }

    private void ClearCharImg()
    {
        // Does nothing when no sprite is held. Zeroing the id keeps a later call from OnDestroy
        // from unloading the same sprite again.
        if (_charId != 0)
        {
            AssetManager.Instance.UnloadSprite(_charId, _charRefId);
            _charId = 0;
        }
    }

    protected override void OnDestroy()
    {
        ClearCharImg();
    }

    void UpdatePositionHeroLoading(float relativePosX)
    {
        Vector3 pos = new Vector3(relativePosX, 0f, 0f);
        HeroLoadingAnimationAnchor.transform.localPosition = pos;
    }

    /// <summary>
    /// The arguments are the total and then the done count. Current is written first, so the first
    /// change handler computes its ratio against the old total.
    /// </summary>
    public void UpdateProcess(int completeProcess, int currentProcess)
    {
        LoadingForBattle.CurrentProcess = currentProcess;
        LoadingForBattle.CompleteProcess = completeProcess;
    }

    void RandomTypeLoading()
    {
        // Collects the distinct loading types present in master data, so a type with many entries
        // is no more likely to be picked than a type with one.
        List<LoadingBattleType> list = DataService<long, MasterData>.Instance.GetAll<MasterLoadingInfo>()
            .Select(x => x.Type).Distinct().ToList();
        if (list.Count > 0)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index always
            // falls inside the list.
            int index = UnityEngine.Random.Range(0, list.Count);
            LoadingForBattle.LoadingBattleType = list[index];
            switch (LoadingForBattle.LoadingBattleType)
            {
                case LoadingBattleType.CharIntro:
                    TypeCharIntro.gameObject.SetActive(true);
                    TypeTips.gameObject.SetActive(false);
                    // A duration of 0 moves the loading bar to its x position immediately: -167.9
                    // for character intros and 0 for tips.
                    Loading.DOLocalMoveX(-167.9f, 0);
                    break;
                case LoadingBattleType.Tips:
                    TypeCharIntro.gameObject.SetActive(false);
                    TypeTips.gameObject.SetActive(true);
                    Loading.DOLocalMoveX(0, 0);
                    break;
                // Any other type hides both panels, and ShowDataLoading then fills in no text.
                default:
                    TypeCharIntro.gameObject.SetActive(false);
                    TypeTips.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            // With no master entries, LoadingBattleType keeps its earlier value and both panels
            // stay hidden.
            TypeCharIntro.gameObject.SetActive(false);
            TypeTips.gameObject.SetActive(false);
        }
    }
}
