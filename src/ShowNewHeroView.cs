/*
 * Runs the screen that presents a hero gained from a draw or a rank-up, or a new skin. Showing it
 * loads the background, fills the name, title and stats, and loads the hero animation. When
 * loading completes, it either applies a single new skin or, for a rank-up that unlocked skins,
 * starts LoadSkinHero, which plays the entries of SkinHeroes one by one using SkinLoaded as its
 * cursor. Hiding it resets Background, SkinHeroes and SkinLoaded, stops the voice effect, resumes
 * home music and unloads the hero animation.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using DG.Tweening;
using uFrame.Kernel;
using TMPro;
using UniRx;

public class ShowNewHeroView : ShowNewHeroViewBase
{
    public TextMeshPro TitleText;
    public UnityEngine.UI.Text _TxtHP;
    public UnityEngine.UI.Text _TxtATK;
    public UnityEngine.UI.Text _TxtDEF;
    public UnityEngine.UI.Text _TxtSPEED;
    public TextMeshPro _TxtHeroName;
    public TextMeshPro _TxtDesc;
    public Animator _AnimatorRarity;
    public Transform _Char;
    public GameObject heroAnimPrefab;
    public SpriteRenderer _Char2D;
    public SpriteRenderer Background;
    public AnimatorHelper AnimatorHelper;
    public AnimatorHelper UnLockAvatar;
    public GameObject StatGo;
    public GameObject CloseButton;
    public GameObject SkinButton;

    /// <summary>
    /// Subscription to the hero animation's load-complete stream; SetDataNewHero disposes and
    /// replaces it so only one handler is attached at a time.
    /// </summary>
    private IDisposable _disposableHero;
    /// <summary>
    /// Passed by reference to Utilities.LoadSprite when shown and handed to Utilities.ClearSprite
    /// when hidden, pairing each background load with its release.
    /// </summary>
    private long _lastBgId;
    private long _lastBgRefId;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            var bg = Service<MasterSettingService>.Instance.SettingScreen.GetBackground(ShowNewHero.Background);
            Utilities.LoadSprite(Background, bg, ref _lastBgId, ref _lastBgRefId);
            // Both buttons start hidden; the close button is revealed by the animation callbacks
            // below and the skin button by LoadSkinHero.
            SetActive(CloseButton, false);
            SetActive(SkinButton, false);
            // A non-empty NewSkinHero means a skin is being presented, so the stats panel is
            // hidden.
            if (ShowNewHero.NewSkinHero != string.Empty)
            {
                StatGo.SetActive(false);
            }
            else
            {
                StatGo.SetActive(true);
            }

            // For a rank-up with skins no SHOW animation starts here; the sequence begins in
            // OnLoadMainHeroComplete once the hero animation finishes loading, which calls
            // LoadSkinHero.
            if (ShowNewHero.RankUpNewSkin)
            {
                if (ShowNewHero.UserHero != null)
                {
                    this.SetDataNewHero(ShowNewHero.UserHero);
                }

                this.UnLockAvatar.Play(TriggerName.IDLE);
            }
            else
            {
                this.UnLockAvatar.Play(TriggerName.IDLE);

                if (ShowNewHero.UserHero != null)
                {
                    AudioManager.Instance.PlaySoundEffectByKey(ShowNewHero.UserHero.MasterHero.IsSpecial ? "gacha_specialcharacter_se" : "gacha_normalcharacter_se");
                    this.SetDataNewHero(ShowNewHero.UserHero);
                }

                if (ShowNewHero.NewSkinHero != string.Empty)
                {
                    ShowNewHero.HeroAnimation.ExecuteOnChangeSkin(ShowNewHero.NewSkinHero);
                }

                AnimatorHelper.Play(TriggerName.SHOW);
                // The handler unhooks itself on the first completion it receives, and the tutorial
                // trigger is set whichever state completed; only a SHOW completion reveals the
                // close button.
                AnimatorHelper.OnAnimationComplete = state =>
                {
                    if (state == TriggerName.SHOW.ToString())
                    {
                        SetActive(CloseButton, true);
                    }
                    AnimatorHelper.OnAnimationComplete = null;
                    TutorialTriggers.Set(TutorialTrigger.ShowOverlimitResult);
                };

                // Raised by the animation as custom event 1: a skin resets the rarity animator to
                // IDLE, otherwise the name of the hero's Rarity value is played as the animator
                // state.
                AnimatorHelper.OnCustomEvent1 = value =>
                {
                    if (ShowNewHero.NewSkinHero != string.Empty)
                    {
                        _AnimatorRarity.Play("IDLE");
                    }
                    else
                    {
                        _AnimatorRarity.Play(ShowNewHero.UserHero.Rarity.ToString());
                    }
                };
            }
        }
        else
        {
            Utilities.ClearSprite(ref _lastBgId, _lastBgRefId);

            // Reset to the default background so the next opening uses it unless a caller sets
            // another before showing.
            ShowNewHero.Background = "GachaResult";
            if (ShowNewHero.SkinHeroes != null && ShowNewHero.SkinHeroes.Count > 0)
            {
                // Emptied in place, removing from the end, so the next opening starts with no
                // queued skins.
                for (var i = ShowNewHero.SkinHeroes.Count - 1; i >= 0; i--)
                {
                    ShowNewHero.SkinHeroes.RemoveAt(i);
                }
            }

            if (ShowNewHero.UserHero != null)
            {
                AudioManager.Instance.StopSoundEffectByKey(ShowNewHero.UserHero.MasterHero.IsSpecial ? "gacha_specialcharacter_se" : "gacha_normalcharacter_se");
            }

            AudioManager.Instance.PlayMusicByKey("HomePage");
            
            // Resetting the cursor lets a later rank-up start again from the first skin.
            ShowNewHero.SkinLoaded = 0;
            AnimatorHelper.Play(TriggerName.IDLE);
            _AnimatorRarity.Play("IDLE");

            if (ShowNewHero.HeroAnimation != null)
            {
                ShowNewHero.HeroAnimation.ExecuteOnUnloadAnimation();
            }
        }
    }

    /// <summary>
    /// Shows the skin at index SkinLoaded and advances the cursor; once every skin has been shown
    /// it does nothing. Each step chains SHOW, then the unlock avatar's SHOW, then waits for the
    /// animation's custom event 2 to call this method again. With two skins, the first call shows
    /// index 0 and sets SkinLoaded to 1. Because 1 &lt; 2 the animators return to IDLE, and event 2
    /// shows index 1, leaving SkinLoaded at 2. Now 2 &lt; 2 fails, so the close button appears and
    /// the tutorial trigger fires.
    /// </summary>
    private void LoadSkinHero()
    {
        if (ShowNewHero.SkinLoaded < ShowNewHero.SkinHeroes.Count)
        {
            SetActive(SkinButton, true);
            AudioManager.Instance.PlaySoundEffectByKey(ShowNewHero.UserHero.MasterHero.IsSpecial ? "gacha_specialcharacter_se" : "gacha_normalcharacter_se");

            ShowNewHero.HeroAnimation.ExecuteOnChangeSkin(ShowNewHero.SkinHeroes[ShowNewHero.SkinLoaded]);
            AnimatorHelper.Play(TriggerName.SHOW);
            ShowNewHero.SkinLoaded++;
            

            AnimatorHelper.OnAnimationComplete = state =>
            {
                if (state == TriggerName.SHOW.ToString())
                {
                    UnLockAvatar.Play(TriggerName.SHOW);
                    UnLockAvatar.OnAnimationComplete = state22 =>
                    {
                        if (state22 == TriggerName.SHOW.ToString())
                        {
                            // Checked after the increment, so this branch means more skins remain;
                            // the animators go back to IDLE, ready for the next one.
                            if (ShowNewHero.SkinLoaded < ShowNewHero.SkinHeroes.Count)
                            {
                                AnimatorHelper.Play(TriggerName.IDLE);
                                UnLockAvatar.Play(TriggerName.IDLE);
                                _AnimatorRarity.Play("IDLE");
                            }
                            else
                            {
                                SetActive(CloseButton, true);
                                TutorialTriggers.Set(TutorialTrigger.ShowNewHeroSuccess);
                            }

                            // Set in both branches; after the last skin, a later event 2 reaches
                            // LoadSkinHero with SkinLoaded equal to the count, which does nothing.
                            AnimatorHelper.OnCustomEvent2 = value =>
                            {
                                LoadSkinHero();

                                
                            };
                        }
                        // Cleared after any completion so the unlock avatar handler runs once per
                        // skin.
                        UnLockAvatar.OnAnimationComplete = null;
                    };
                }
                AnimatorHelper.OnAnimationComplete = null;
            };

            AnimatorHelper.OnCustomEvent1 = value =>
            {
                _AnimatorRarity.Play(ShowNewHero.UserHero.Rarity.ToString());
                
            };
        }
    }

    /// <summary>
    /// Opens the skin box screen, notifying the tutorial service once it shows, then closes this
    /// screen.
    /// </summary>
    public void OnClickSkinBtn()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(SkinBoxViewModel),
            AfterShow = vm =>
            {
                Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowSkinBoxScreen);
            }
        });
        uFrameKernel.Instance.Publish(new CloseScreenCommand()
        {
            ContentType = typeof(ShowNewHeroViewModel),
        });
    }

    public override void AfterClose()
    {
        base.AfterClose();
    }

    /// <summary>
    /// Fills the texts for the given hero and starts loading its animation; a null hero or master
    /// hero leaves everything unchanged.
    /// </summary>
    private void SetDataNewHero(UserHero userHero)
    {
        if (userHero == null || userHero.MasterHero == null)
        {
            return;
        }

        if (_TxtHeroName != null)
        {
            // A pending skin shows its own name instead of the hero's master name.
            if (ShowNewHero.NewSkinHero != string.Empty)
            {
                _TxtHeroName.text = ShowNewHero.NewSkinHeroName;
            }
            else
            {
                _TxtHeroName.text = userHero.MasterHero.Name;
            }
        }

        if (_TxtDesc != null)
        {
            _TxtDesc.text = userHero.HeroBaseAttr.NickName;
        }

        if (TitleText != null)
        {
            TitleText.text = ShowNewHero.Title;
            // The localized "NewSkinBought" title uses a smaller font size, 5.5 instead of 8.
            if (ShowNewHero.Title == Localize.Get("NewSkinBought"))
            {
                TitleText.fontSize = 5.5f;
            }
            else
            {
                TitleText.fontSize = 8f;
            }
        }

        SetText(_TxtHP, userHero.HeathPoint, "{0}");
        SetText(_TxtATK, userHero.PhysicAttack, "{0}");
        SetText(_TxtDEF, userHero.Defence, "{0}");
        SetText(_TxtSPEED, userHero.Speed, "{0}");

        if (_Char2D != null)
        {
            _Char2D.gameObject.SetActive(false);
        }

        // Disposing the previous subscription keeps repeated calls from stacking load-complete
        // handlers.
        if (_disposableHero != null)
        {
            _disposableHero.Dispose();
        }

        // Subscribing before starting the load means a completion published during
        // ExecuteOnLoadAnimation is still received.
        _disposableHero = ShowNewHero.HeroAnimation.OnLoadComplete.Subscribe(cmd =>
        {
            this.OnLoadMainHeroComplete(ShowNewHero, cmd.Sender as HeroAnimationViewModel);
        });
        ShowNewHero.HeroAnimation.ExecuteOnLoadAnimation(userHero);
    }

    /// <summary>
    /// Reacts to the hero animation finishing its load. A pending single skin is applied;
    /// otherwise, for a rank-up with skins, RankUpNewSkin is cleared before LoadSkinHero runs, so
    /// later load completions do not restart the skin sequence.
    /// </summary>
    private void OnLoadMainHeroComplete(ShowNewHeroViewModel viewModel, HeroAnimationViewModel heroAnimation)
    {
        if (ShowNewHero != null && ShowNewHero.HeroAnimation != null)
        {
            if (ShowNewHero.NewSkinHero != string.Empty)
            {
                ShowNewHero.HeroAnimation.ExecuteOnChangeSkin(ShowNewHero.NewSkinHero);
            }
            else if (viewModel.RankUpNewSkin)
            {
                viewModel.RankUpNewSkin = false;
                this.LoadSkinHero();
            }
        }
    }

    /// <summary>
    /// Each non-null hero animation view model gets its own prefab instance, created through a
    /// one-step coroutine and placed under _Char at the origin.
    /// </summary>
    public override void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
        base.HeroAnimationChanged(arg1);

        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => this.InitGachaNewHeroView(arg1, Vector3.zero))
            .Subscribe(i => { });
    }

    IEnumerator InitGachaNewHeroView(ViewModel viewModel, Vector3 pos, bool active = true)
    {
        ViewBase viewBase = base.InstantiateView(heroAnimPrefab, viewModel);
        InitTrans(viewBase, pos, active);
        yield return null;
    }

    /// <summary>
    /// Parents the view under _Char, resets its scale to one, then sets its local position and
    /// active state.
    /// </summary>
    void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        var hp = viewBase.transform;
        hp.SetParent(_Char);
        hp.localScale = Vector3.one;
        hp.localPosition = pos;
        hp.gameObject.SetActive(active);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
