/*
 * Makes a hero wander the home page. It walks to random grid points, idles for one to four
 * seconds, then walks again. A tap plays a random reaction animation with its voice. Spine
 * completion events keep the loop going: when a reaction ends the hero walks again, after death it
 * idles, and the first idle starts the first walk. The fields _type, _onCLik, NoMove, the _move
 * tween and the _delayTime timer hold this state. Hiding the view, a tap and OnDestroy kill the
 * tween, and NoMove stops new walks while the view is hidden.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using UniRx;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.MVVM.ViewModels;

public class HeroHomePageView : HeroHomePageViewBase
{
    public DragHandler DragHandlerHero;
    public GameObject EffectInHomePage;
    public GameObject SkeletonGameObject;
    public SpriteRenderer ClickRegion;
    UserHero userHero;
    public int Speed = 50;
    public Action OnClickHeroAction;

    public HeroHomePageView()
    {
    }
    /// <summary>
    /// OnClickHero picks one of these names at random, and the same name is used to look up a
    /// voice.
    /// </summary>
    public static string[] Animation = { "atk1", "stun", "damaged", "cheer", "death", "sleep", "tiedup" };

    public override void AfterBind()
    {
        base.AfterBind();
        DragHandlerHero.onDown = (data) =>
        {
            // _onCLik ignores further presses until MoveRandom or EndMove clears it, so one
            // reaction plays per walk or idle phase.
            if (_onCLik) return;
       
            OnClickHero();
            _onCLik = true;

            // Walking stops so the reaction plays in place; AnimationComplete resumes movement
            // when the reaction ends.
            if (_move != null)
            {
                _move.Kill();
                if (_delayTime != null)
                {
                    _delayTime.Dispose();
                }
            }
        };

        DragHandlerHero.onUp = (data) =>
        {
            ActionUtil.Execute(OnClickHeroAction);
        };
    }
    public override void OnEffectExecuted(OnEffectCommand command)
    {
        // The skeleton is hidden while the entry effect shows, and it comes back after 0.6 seconds
        // in every case.
        ViewBase.SetActive(SkeletonGameObject.gameObject, false);
        if (HeroAnimation.Visible)
        {
            ViewBase.SetActive(EffectInHomePage.gameObject, true);
            if (HeroAnimation.IsEffectVisible)
            {
                AudioManager.Instance.PlaySoundEffectByKey("ShowHeroInHomePage");
            }            
        }
        Observable.Timer(TimeSpan.FromSeconds(0.6f)).Subscribe(_ =>
        {
            ViewBase.SetActive(SkeletonGameObject.gameObject, true);
        });
    }
    public override void OnLoadAnimationExecuted(OnLoadAnimationCommand command)
    {
        base.OnLoadAnimationExecuted(command);
    }
    public override void OnLoadCompleteExecuted(OnLoadCompleteCommand command)
    {
        base.OnLoadCompleteExecuted(command);
        // This hookup is what feeds Spine completions into the walk and idle loop in
        // AnimationComplete.
        if (skeleton != null && skeleton.state != null) skeleton.state.Complete += AnimationComplete;
    }
    void AnimationComplete(Spine.AnimationState state, int trackindex, int loopcount)
    {
        var name = state.ToString();
        // A finished death animation leads to an idle pause; any other one-shot animation leads
        // straight into a new walk.
        if (name != "idle" && name != "walk")
        {
            if (name == "death") EndMove();
            else MoveRandom();
        }

        if (name == "idle")
        {
            // After the view is shown again, the first idle completion replays the stored mode
            // once; the flag is cleared when the view hides.
            if (!_changeType)
            {
                _changeType = true;
                if (_type == "walk") ExecuteOnChangeAnimation("walk");
                else if (_type == "idle") ExecuteOnChangeAnimation("idle");
            }
            // The move flag lets the first idle completion start walking only once for the life of
            // this view.
            if (!move)
            {
                move = true;
                MoveRandom();
            }
        }
    }
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (transform == null)
        {
            return;
        }
        ViewBase.SetActive(gameObject, arg1);
        if (arg1)
        {
            // In both modes, showing the view again restarts through EndMove, so the hero idles
            // for one to four seconds before it walks.
            NoMove = false;
            if (_type == "walk")
            {
                if (_move != null)
                {
                    _move.Kill();
                    if (_delayTime != null)
                    {
                        _delayTime.Dispose();
                    }
                }
                EndMove();
            }
            else if (_type == "idle")
            {
                EndMove();
            }
        }
        else
        {
            ViewBase.SetActive(EffectInHomePage.gameObject, false);
            // With NoMove set, pending timers and tween callbacks cannot start a new walk while
            // the view is hidden.
            NoMove = true;
            _changeType = false;
            if (_move != null)
            {
                _move.Kill();
                if (_delayTime != null)
                {
                    _delayTime.Dispose();
                }
            }
        }
    }

    private Vector3 moveEndRandom()
    {
        // The integer Range gives 0–8 for x, so x runs from -280 to 280 in steps of 70. For y it
        // gives 0–4, so y runs from -200 to -40 in steps of 40.
        int x = UnityEngine.Random.Range(0, 9) * 70 - 280;
        int y = UnityEngine.Random.Range(0, 5) * 40 - 200;

        // z follows y, so y = -120 gives z = -0.6, and points lower on screen get a lower z.
        float z = (float)y / 200;

        return new Vector3(x, y, z);
    }
    private void MoveRandom()
    {
        if (NoMove) return;
        if (transform == null) return;
        _type = "walk";
        _onCLik = false;
        ExecuteOnChangeAnimation("walk");

        Vector3 endPos = moveEndRandom();

        // The hero is mirrored to face left when the target lies to its left.
        if (endPos.x < transform.localPosition.x)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = Vector3.one;
        }

        // Duration is distance divided by speed, so 350 units at Speed 50 takes 7 seconds; the
        // linear ease keeps the pace constant.
        float duration = Vector3.Distance(transform.localPosition, endPos) / Speed;

        // On arrival EndMove idles and then schedules the next walk, which closes the loop.
        _move = transform.DOLocalMove(endPos, duration).SetEase(Ease.Linear).OnComplete(EndMove);
    }

    private void EndMove()
    {
        _type = "idle";
        _onCLik = false;
        // Float Range takes a pause from 1 to 4 seconds.
        float time = UnityEngine.Random.Range(1f, 4f);
        ExecuteOnChangeAnimation("idle");

        _delayTime = Observable.Timer(TimeSpan.FromSeconds(time)).Subscribe(_ =>
        {
            MoveRandom();
        });
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The skeleton event hookup is removed and NoMove is set so callbacks that are still
        // pending cannot restart the loop.
        OnRemoveSkeletonEvent();
        NoMove = true;
        if (_move != null)
        {
            _move.Kill();
            if (_delayTime != null)
            {
                _delayTime.Dispose();
            }
        }
    }

    IDisposable _delayTime;

    private void OnClickHero()
    {
        if (Animation.Length <= 0)
        {
            return;
        }

        // With no current hero there is no reaction, because the voice lookup needs a hero.
        if(HeroAnimation.CurrentUserHero == null)
        {
            return;
        }

        var i = UnityEngine.Random.Range(0, Animation.Length);

        ExecuteOnChangeAnimation(Animation[i]);

        // The voice is chosen for the same animation name that was just played.
        var voiceId =Service<HeroService>.Instance.GetVoiceIdByAnimationName(HeroAnimation.CurrentUserHero, Animation[i]);
        
        AudioManager.Instance.PlayVoice(voiceId);

    }

    bool move;
    bool _changeType;
    string _type;
    bool NoMove;
    DG.Tweening.Tweener _move;
    bool _onCLik;
}
