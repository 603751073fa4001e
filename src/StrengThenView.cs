/*
 * Plays the strengthening result for a hero level-up or rank-up. When SHOW finishes, hero icons
 * (level-up) or souls (rank-up) are scattered over eight x slots and fly to the centre, and 1.6 s
 * later the absorb effect plays, updates the exp bar and ends in a cheer. A click is accepted only
 * after a fly-in timer sets _checkEffectDone; the click, or the end-anim command, runs OnExit and
 * closes the screen. CheckExit and _isShowed make delayed callbacks return early after exit or
 * hide.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

public class StrengThenView : StrengThenViewBase
{
    public Animator AnimManager;
    public AnimatorHelper ShowAnim;
    public AnimatorHelper KappaAnim;
    public Transform Char;
    public GameObject heroAnimPrefab;
    public ExpProgressbar expProgressbar;
    public GameObject prefabsHeroIcon;
    public Animator AnimRoteItem;
    public Animator AnimRoteIconHero;
    public GameObject LevelUp;
    
    /// <summary>
    /// Mirrors the last visibility passed to VisibleChanged; animation and timer callbacks return
    /// early when it is false.
    /// </summary>
    private bool _isShowed;
    /// <summary>
    /// Timer that fires the absorb effect 1.6 s after SHOW completes; OnExit disposes it so the
    /// effect cannot start after leaving.
    /// </summary>
    private IDisposable ShowEffect;
    /// <summary>
    /// Indexes into _listPositionx already used in the current round, so that items spread across
    /// different slots.
    /// </summary>
    private readonly List<int> _listRandomx = new List<int>();
    /// <summary>
    /// Eight x slots, four on each side, leaving the span between -2.6 and 2.6 empty.
    /// </summary>
    private readonly List<float> _listPositionx = new List<float> {-5f, -4.2f, -3.4f, -2.6f, 2.6f, 3.4f, 4.2f, 5f};
    private string _Idle = "IDLE";
    private string _Show = "SHOW";
    /// <summary>
    /// Guards the strengthen sound so it plays once per ShowStrengThenView run.
    /// </summary>
    private bool _checkLoop;
    /// <summary>
    /// Set when a fly-in timer fires; onClickScene ignores clicks until then.
    /// </summary>
    private bool _checkEffectDone;
    /// <summary>
    /// Set by the first accepted click so that a second click cannot run the exit again.
    /// </summary>
    private bool _checkOnClickExit;
    private IDisposable AnimRoteIconHeroIDisposable;
    private IDisposable AnimRoteItemIDisposable;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Reveals Char whenever the hero animation finishes loading; OnExit hides it before unloading,
    /// so the hero appears only once its animation is ready.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
        if (StrengThen.HeroAnimation != null)
        {
            StrengThen.HeroAnimation.OnLoadComplete.Subscribe(x => {
                OnHeroAnimationLoadComplete();
            });
        }
    }

    void OnHeroAnimationLoadComplete()
    {
        if (Char != null)
        {
            SetActive(Char.gameObject, true);
        }
    }

    /// <summary>
    /// Hiding cancels the fly-in timers and returns. Showing resets the exit and effect flags and
    /// the slot list, primes the exp bar for a level-up, schedules the hero animation load and
    /// starts the show sequence.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        _isShowed = arg1;
        if (!arg1)
        {
            if (AnimRoteIconHeroIDisposable != null)
            {
                AnimRoteIconHeroIDisposable.Dispose();
                AnimRoteIconHeroIDisposable = null;
            }

            if (AnimRoteItemIDisposable != null)
            {
                AnimRoteItemIDisposable.Dispose();
                AnimRoteItemIDisposable = null;
            }

            return;
        }

        if (_listRandomx.Count > 0)
        {
            _listRandomx.Clear();
        }

        StrengThen.CheckExit = false;
        _checkOnClickExit = false;
        _checkEffectDone = false;
        StrengThen.EndAnim = false;

        if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
        {
            var oldHero = StrengThen.Result.OldUserHero;
            
            // The bar starts at the old hero's fill ratio: Exp 30 with CurrentExpLevel 120 gives
            // 0.25. A zero CurrentExpLevel leaves the ratio at 0 instead of dividing by zero.
            var levelBefore = (float)oldHero.CurrentExpLevel;
            float levelAfter = 0;
            if (levelBefore > 0)
            {
                levelAfter = (float)oldHero.Exp / (float)oldHero.CurrentExpLevel;
            }
            expProgressbar.OnSetValue(levelAfter);
        }

        RunnerExtension.Delay(this, 0.1f, LoadHeroAnimation); //In case view-model not bind

        // Without ShowAnim the sequence does not start and the LevelUp object keeps its previous
        // state.
        if (ShowAnim == null) return;
        ExecuteShowStrengThenView();
        SetActive(LevelUp.gameObject, StrengThen.StrengThenType == StrengThenType.CharLevelUp);
    }

    /// <summary>
    /// Loads the resulting hero for the current type; any other strengthen type loads nothing.
    /// </summary>
    void LoadHeroAnimation()
    {
        if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
        {
            StrengThen.HeroAnimation.ExecuteOnLoadAnimation(StrengThen.Result.NewUserHero);
        }
        else if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
        {
            StrengThen.HeroAnimation.ExecuteOnLoadAnimation(StrengThen.ResultRankUpBl.NewUserHero);
        }
    }

    /// <summary>
    /// Tears down the sequence and hands off to the next step. It stops sounds and animators and
    /// unloads the hero, then opens the new-hero screen for a rank-up or shows the level-up result
    /// for a level-up.
    /// </summary>
    private void OnExit()
    {
        // Set first so that pending delayed callbacks and commands see the exit and return early.
        StrengThen.CheckExit = true;

        if (ShowAnim != null)
        {
            ShowAnim.StopAllCoroutines();
        }
        
        if (StrengThen.HeroAnimation != null)
        {
            SetActive(Char.gameObject, false);
            StrengThen.HeroAnimation.ExecuteOnUnloadAnimation();
        }

        AudioManager.Instance.StopSoundEffectByKey("strengthen_bigsuccess_se");
        AudioManager.Instance.StopSoundEffectByKey("strengthen_se");
        AudioManager.Instance.StopSoundEffectByKey("rankup_se");

        AnimRoteItem.Play(_Idle);
        AnimRoteIconHero.Play(_Idle);
        KappaAnim.Play(TriggerName.IDLE);

        if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
        {
            // The new-hero screen receives the ranked-up hero and the title. When the rank-up
            // unlocked skins, RankUpNewSkin makes that screen play each entry of SkinHeroes;
            // otherwise it gets an empty list.
            uFrameKernel.Instance.Publish(new OpenScreenCommand()
            {
                ContentType = typeof(ShowNewHeroViewModel),
                OnCreatedViewModel = vm =>
                {
                    var vmShowNewHero = vm as ShowNewHeroViewModel;
                    if (vmShowNewHero != null)
                    {
                        vmShowNewHero.UserHero = StrengThen.ResultRankUpBl.NewUserHero;
                        vmShowNewHero.Title = Localize.Get("ShowNewHero_RankUp");
                        var skinHeroes = StrengThen.ResultRankUpBl.SkinHeroes;
                        if (skinHeroes.Count > 0)
                        {
                            vmShowNewHero.RankUpNewSkin = true;
                            vmShowNewHero.SkinHeroes = skinHeroes;
                        }
                        else
                        {
                            vmShowNewHero.RankUpNewSkin = false;
                            vmShowNewHero.SkinHeroes = new List<string>();
                        }
                    }
                },
            });
        }
        else if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
        {
            AudioManager.Instance.PlayMusicByKey("HomePage");
            StrengThen.ExecuteShowLevelUpResult();
        }

        // Cancels the absorb timer if SHOW completed less than 1.6 s ago.
        if (ShowEffect != null)
        {
            ShowEffect.Dispose();
            ShowEffect = null;
        }
    }

    /// <summary>
    /// Starts the sequence unless ShowAnim is missing, the view has exited or it is hidden. It
    /// plays SHOW and stops the music; on SHOW completion it spawns the icons or souls and
    /// schedules the absorb effect 1.6 s later.
    /// </summary>
    public override void ShowStrengThenViewExecuted(ShowStrengThenViewCommand command)
    {
        base.ShowStrengThenViewExecuted(command);
        if (ShowAnim == null) return;

        if (StrengThen.CheckExit)
        {
            return;
        }

        if (!_isShowed)
        {
            return;
        }

        ShowAnim.Play(TriggerName.SHOW);
        AudioManager.Instance.StopMusic();
        ShowAnim.OnAnimationComplete = (state) =>
        {
            if (!_isShowed)
            {
                return;
            }

            if (state == TriggerName.SHOW.ToString())
            {
                if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
                {
                    ExecuteLoadHeroIcons();
                }
                else if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
                {
                    ExecuteLoadSouls();
                }

                ShowEffect = Observable.Timer(TimeSpan.FromSeconds(1.6f)).Subscribe(_ =>
                {
                    ExecuteShowEffectCharAbsorb();
                });
            }
            ShowAnim.OnAnimationComplete = null;
        };
        // Reset before the delay so the sound plays once for this run; the delayed action rechecks
        // exit and visibility because three frames pass first.
        _checkLoop = false;
        RunnerExtension.DelayFrame(this, 3, () =>
        {
            if (StrengThen.CheckExit)
            {
                return;
            }

            if (!_isShowed)
            {
                return;
            }

            if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
            {
                if (!_checkLoop)
                {
                    AudioManager.Instance.PlaySoundEffectByKey(StrengThen.BigSuccess ? "strengthen_bigsuccess_se" : "strengthen_se");
                    _checkLoop = true;
                }
            }
            else if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
            {
                if (!_checkLoop)
                {
                    AudioManager.Instance.PlaySoundEffectByKey("rankup_se");
                    _checkLoop = true;
                }
            }
        });
    }

    /// <summary>
    /// Plays PLAY and, for a level-up, animates the exp bar at the same time. On PLAY completion, a
    /// level-up with BigSuccess plays the Kappa SHOW, whose own completion triggers the cheer; an
    /// ordinary level-up or a rank-up cheers at once.
    /// </summary>
    public override void ShowEffectCharAbsorbExecuted(ShowEffectCharAbsorbCommand command)
    {
        base.ShowEffectCharAbsorbExecuted(command);
        if (ShowAnim == null) return;

        if (StrengThen.CheckExit)
        {
            return;
        }

        if (!_isShowed)
        {
            return;
        }

        if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
        {
            ShowAnim.Play(TriggerName.PLAY);
            OnUpdateExpBar(StrengThen.Result.NewUserHero, StrengThen.Result.OldUserHero);
        }
        else if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
        {
            ShowAnim.Play(TriggerName.PLAY);
        }
        
        ShowAnim.OnAnimationComplete = (state) =>
        {
            if (!_isShowed)
            {
                return;
            }

            if (state == TriggerName.PLAY.ToString())
            {
                if (StrengThen.StrengThenType == StrengThenType.CharLevelUp)
                {
                    if (StrengThen.BigSuccess)
                    {
                        KappaAnim.Play(TriggerName.SHOW);
                    }
                    else
                    {
                        StrengThen.HeroAnimation.ExecuteOnChangeAnimation("cheer");
                    }
                }
                else if (StrengThen.StrengThenType == StrengThenType.CharRankUp)
                {
                    StrengThen.HeroAnimation.ExecuteOnChangeAnimation("cheer");
                }
            }
            ShowAnim.OnAnimationComplete = null;
        };

        // Installed for the big-success path; it unhooks itself after its first completion,
        // whatever the state.
        KappaAnim.OnAnimationComplete = state =>
        {
            if (!_isShowed)
            {
                return;
            }

            if (state == TriggerName.SHOW.ToString())
            {
                StrengThen.HeroAnimation.ExecuteOnChangeAnimation("cheer");
            }

            KappaAnim.OnAnimationComplete = null;
        };
    }

    /// <summary>
    /// Handles a tap on the scene, leaving the result only once the icons or souls have started
    /// flying in, and only for the first accepted tap.
    /// </summary>
    public void onClickScene()
    {
        if (!_checkEffectDone)
        {
            _checkEffectDone = false;
            return;
        }

        if (_checkOnClickExit)
        {
            return;
        }

        _checkOnClickExit = true;
        // Cancels fly-in timers that have not fired yet, then runs OnExit and closes this screen
        // before marking EndAnim.
        if (AnimRoteItemIDisposable != null)
        {
            AnimRoteItemIDisposable.Dispose();
            AnimRoteItemIDisposable = null;
        }
        if (AnimRoteIconHeroIDisposable != null)
        {
            AnimRoteIconHeroIDisposable.Dispose();
            AnimRoteIconHeroIDisposable = null;
        }
        OnExit();
        uFrameKernel.Instance.Publish(new CloseScreenCommand()
        {
            ContentType = typeof(StrengThenViewModel),
        });

        StrengThen.EndAnim = true;
    }

    /// <summary>
    /// Exits unconditionally, without the click gates used by onClickScene.
    /// </summary>
    public override void EndAnimStrengthenExecuted(EndAnimStrengthenCommand command)
    {
        base.EndAnimStrengthenExecuted(command);
        OnExit();
        uFrameKernel.Instance.Publish(new CloseScreenCommand()
        {
            ContentType = typeof(StrengThenViewModel),
        });
    }

    public override void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
        base.HeroAnimationChanged(arg1);

        if (arg1 == null)
        {
            return;
        }

        Observable.FromCoroutine(() => this.InitHeroAnimationView(arg1, Vector3.zero))
            .Subscribe(i => { });
    }

    IEnumerator InitHeroAnimationView(ViewModel viewModel, Vector3 pos, bool active = true)
    {
        ViewBase viewBase = base.InstantiateView(heroAnimPrefab, viewModel);
        InitTrans(viewBase, pos, active);
        yield return null;
    }

    void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        var hp = viewBase.transform;
        hp.SetParent(Char);
        hp.localScale = Vector3.one;
        hp.localPosition = pos;
        hp.gameObject.SetActive(active);
    }


    /// <summary>
    /// Hero icons use prefabsHeroIcon, while souls use the base InstantiateView for their view
    /// model.
    /// </summary>
    public override ViewBase HeroIconsCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(prefabsHeroIcon, viewModel);
    }

    /// <summary>
    /// Places each icon in a free x slot at a random height and grows it from zero. After one
    /// second it shrinks the icon into the centre while the rotate animator plays SHOW.
    /// </summary>
    public override void HeroIconsAdded(ViewBase view)
    {
        base.HeroIconsAdded(view);
        var trans = view.transform;
        // The unit-scale position is multiplied by 100, so x is one of ±260, ±340, ±420 or ±500
        // and y lies between -150 and 150.
        trans.localPosition = randomPosition() * 100;
        trans.localScale = Vector3.zero;
        var localPos = trans.localPosition;
        float rdScale = localPos.y;
        // Higher icons end smaller: y 150 gives 0.25, y 0 gives 0.75 and y -150 gives 1.25.
        var rdScaleFinal = -(rdScale - 150) / 300 + 0.25f;
        trans.DOScale(rdScaleFinal, 1);
        // Each added icon replaces the stored subscription, so the field holds the most recent
        // icon's timer; its firing sets _checkEffectDone, which enables the exiting click.
        AnimRoteIconHeroIDisposable = Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ =>
        {
            AnimRoteIconHero.Play(_Show);
            trans.DOScale(0, 0.5f);
            trans.DOLocalMove(new Vector3(0, 0, 0), 0.5f, false);
            _checkEffectDone = true;
        });
    }

    public override void HeroIconsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override ViewBase SoulsCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }

    /// <summary>
    /// Uses the same fly-in as the hero icons but in unscaled units, so the scale formula works
    /// around 1.5 and divides by 3: y 1.5 gives 0.25 and y -1.5 gives 1.25.
    /// </summary>
    public override void SoulsAdded(ViewBase view)
    {
        base.SoulsAdded(view);
        var trans = view.transform;
        trans.localPosition = randomPosition();
        trans.localScale = Vector3.zero;
        var localPos = trans.localPosition;
        float rdScale = localPos.y;
        var rdScaleFinal = -(rdScale - 1.5f) / 3 + 0.25f;
        trans.DOScale(rdScaleFinal, 1);
        AnimRoteItemIDisposable = Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ =>
        {
            AnimRoteItem.Play(_Show);
            trans.DOScale(0, 0.5f);
            trans.DOLocalMove(new Vector3(0, 0, 0), 0.5f, false);
            _checkEffectDone = true;
        });
    }

    public override void SoulsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    /// <summary>
    /// Picks one of the eight slots so that no slot repeats until all eight have been used. A
    /// random index already in _listRandomx makes the method call itself for a new draw. When all
    /// eight are used, the list is cleared and the draw starts a fresh round. For example, with
    /// slots 0, 3 and 5 taken, drawing 3 retries until 1, 2, 4, 6 or 7 comes up.
    /// </summary>
    float RandomPositionX()
    {
        int ranInt = UnityEngine.Random.Range(0, 8);
        float xPositions;
        if (_listRandomx.Count > 0 && _listRandomx.Count < 8)
        {
            if (!_listRandomx.Contains(ranInt))
            {
                xPositions = _listPositionx[ranInt];
                _listRandomx.Add(ranInt);
            }
            else
            {
                return RandomPositionX();
            }
        }
        else if (_listRandomx.Count >= 8)
        {
            _listRandomx.Clear();
            xPositions = RandomPositionX();
        }
        else
        {
            // An empty list, at the start of a round, accepts any draw.
            xPositions = _listPositionx[ranInt];
            _listRandomx.Add(ranInt);
        }
        return xPositions;
    }

    /// <summary>
    /// Combines a slot x with a random y between -1.5 and 1.5 and sets z to y/100. For example, y
    /// 1.2 gives z 0.012, so items at different heights sit at slightly different depths.
    /// </summary>
    Vector3 randomPosition()
    {
        var x = RandomPositionX();
        var y = UnityEngine.Random.Range(-1.5f, 1.5f);
        var z = y / 100;
        var heroPos = new Vector3(x, y, z);
        
        return heroPos;
    }

    /// <summary>
    /// Drives the exp bar from the old fill ratio to the new one; if either hero is null, the
    /// update is skipped.
    /// </summary>
    void OnUpdateExpBar(UserHero newUserHero, UserHero oldUserHero)
    {
        if (newUserHero != null && oldUserHero != null)
        {
            var levelChange = 0;
            // levelUpState is 1 when the level rose, or when Exp grew at an unchanged level, and
            // -1 otherwise; levelChange is 1 only when the level rose.
            var levelUpState = newUserHero.Level > oldUserHero.Level ? 1 : -1;
            if (newUserHero.Level == oldUserHero.Level)
            {
                levelUpState = newUserHero.Exp > oldUserHero.Exp ? 1 : -1;
            }
            if (newUserHero.Level > oldUserHero.Level)
            {
                levelChange = 1;
            }

            var levelBefore = (float)oldUserHero.CurrentExpLevel;
            var levelAfter = (float)newUserHero.CurrentExpLevel;

            float levelUp_before = 0;
            float levelUp_after = 0;
            if(levelBefore > 0)
            {
                levelUp_before = (float)oldUserHero.Exp / (float)oldUserHero.CurrentExpLevel;
            }
            // A hero at or above MaxLevel shows a full bar; otherwise a zero CurrentExpLevel
            // leaves the ratio at 0. Example: old level 5 with Exp 30 of 120 and new level 6 with
            // Exp 10 of 200 give ratios 0.25 and 0.05, levelChange 1 and levelUpState 1.
            if(newUserHero.Level >= newUserHero.MaxLevel)
            {
                levelUp_after = 1;
            }
            else if (levelAfter > 0)
            {
                levelUp_after = (float)newUserHero.Exp / (float)newUserHero.CurrentExpLevel;
            }

            expProgressbar.OnProgressbar(levelUp_before, levelUp_after, levelChange, levelUpState);
        }
    }
}
