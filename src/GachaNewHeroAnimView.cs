/*
 * Presents one newly obtained hero. On show it writes four stat texts, plays a special or normal
 * sound by the reward's master flag and starts SHOW through the animator helper. The helper's
 * first custom event switches the rarity animator to the view model's rarity. The hero model is a
 * HeroAnimationView instantiated once from heroAnimPrefab under _Char, and later HeroAnimation
 * changes reuse it. Name, description and title texts follow their properties, IsNew toggles the
 * title object taken in Bind, and hiding stops the sound, resets both animators to IDLE and
 * deactivates the object.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using System;
using JsonFx.Json;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;

public class GachaNewHeroAnimView : GachaNewHeroAnimViewBase
{
    public Text _TxtHP;
    public Text _TxtATK;
    public Text _TxtDEF;
    public Text _TxtSPEED;
    public TextMeshPro _TxtHeroName;
    public TextMeshPro _TxtDesc;
    public TextMeshPro _TxtTitle;
    public Animator _AnimatorRarity;

    public Transform _Char;
    public GameObject heroAnimPrefab;
    public SpriteRenderer _Char2D;

    private static string _animIdle = "IDLE";

    private GameObject _objTitle;

    public Animator _AnimatorGachaNewHero;
    public AnimatorHelper _AnimatorGachaNewHeroHelper;

    /// <summary>
    /// Holds the instantiated hero animation view. It is null until the first non-null
    /// HeroAnimation and is cast to HeroAnimationView on later changes.
    /// </summary>
    private ViewBase _viewBase;

    private void SetInfoUserHero(UserHero hero)
    {
        SetText(_TxtHP, hero.HeathPoint);
        SetText(_TxtATK, hero.PhysicAttack);
        SetText(_TxtDEF, hero.Defence);
        SetText(_TxtSPEED, hero.Speed);
    }

    public override void SkipEffectChanged(bool arg1)
    {
        base.SkipEffectChanged(arg1);
        if (!arg1)
        {
            return;
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // Without the main animator, neither the show path nor the hide path runs, not even
        // SetActive.
        if(_AnimatorGachaNewHero == null)
        {
            return;
        }
        if (arg1)
        {
            SetActive(gameObject, true);

            if (GachaNewHeroAnim.UserHeroReward != null)
            {
                // The key is chosen by IsSpecial both here and in the hide path, so the stop call
                // targets the sound that was played.
                AudioManager.Instance.PlaySoundEffectByKey(GachaNewHeroAnim.UserHeroReward.MasterHero.IsSpecial ? "gacha_specialcharacter_se" : "gacha_normalcharacter_se");
                SetInfoUserHero(GachaNewHeroAnim.UserHeroReward);
            }

            _AnimatorRarity.Play(_animIdle);
            if(_Char2D != null)
            {
                // The 2D character sprite is hidden on every show.
                _Char2D.gameObject.SetActive(false);
            }

            if (_AnimatorGachaNewHeroHelper != null)
            {
                _AnimatorGachaNewHeroHelper.Play(TriggerName.SHOW);
                // This handler only clears itself after the first completion.
                _AnimatorGachaNewHeroHelper.OnAnimationComplete = delegate (string state)
                {
                    _AnimatorGachaNewHeroHelper.OnAnimationComplete = null;
                };
                // The rarity state name is the view model's Rarity as text, read when the event
                // fires rather than when it is registered.
                _AnimatorGachaNewHeroHelper.OnCustomEvent1 = delegate (float value) {
                    _AnimatorRarity.Play(GachaNewHeroAnim.Rarity.ToString());
                };
            }
        }
        else
        {
            if (GachaNewHeroAnim.UserHeroReward != null)
            {
                AudioManager.Instance.StopSoundEffectByKey(GachaNewHeroAnim.UserHeroReward.MasterHero.IsSpecial ? "gacha_specialcharacter_se" : "gacha_normalcharacter_se");
            }
            _AnimatorGachaNewHero.Play(_animIdle);
            _AnimatorRarity.Play(_animIdle);
            SetActive(gameObject, false);
        }
    }

    public override void DescriptionChanged(string arg1)
    {
        if(_TxtDesc != null)
        {
            _TxtDesc.text = arg1;
        }
    }

    public override void TitleChanged(string arg1)
    {
        if (_TxtTitle != null)
        {
            _TxtTitle.text = arg1;
        }
    }

    /// <summary>
    /// Rarity is applied only by the helper's custom event, so a change here has no visible effect
    /// on its own.
    /// </summary>
    public override void RarityChanged(RarityType arg1)
    {
    }

    public override void HeroAnimationChanged(HeroAnimationViewModel arg1)
    {
        base.HeroAnimationChanged(arg1);

        if (arg1 == null)
        {
            return;
        }

        // Once created, the same view only loads the new hero's animation.
        if (_viewBase != null)
        {
            var tempScript = (HeroAnimationView)_viewBase;
            tempScript.ExecuteOnLoadAnimation(arg1.Hero);
        }
        else
        {
            // Subscribing starts the coroutine that creates the view; the empty handler discards
            // the result.
            Observable.FromCoroutine(() => InitGachaNewHeroView(arg1, Vector3.zero)).Subscribe(i =>
            {

            });
        }
    }

    private IEnumerator InitGachaNewHeroView(ViewModel viewModel, Vector3 pos, bool active = true)
    {
        _viewBase = InstantiateView(heroAnimPrefab, viewModel);
        InitTrans(_viewBase, pos, active);
        yield return null;
    }
    /// <summary>
    /// Parents the view under _Char at unit scale and the given local position, then sets it active
    /// or inactive.
    /// </summary>
    private void InitTrans(Component viewBase, Vector3 pos, bool active)
    {
        Transform trans = viewBase.transform;
        trans.SetParent(_Char);
        trans.localScale = Vector3.one;
        trans.localPosition = pos;
        trans.gameObject.SetActive(active);
    }

    public override void NameChanged(string arg1)
    {
        if (_TxtHeroName != null)
        {
            _TxtHeroName.text = arg1;
        }
    }

    public override void IsNewChanged(bool arg1)
    {
        SetActive(_objTitle, arg1);
    }

    public override void Bind()
    {
        // Title visibility follows IsNew, so _TxtTitle has to be assigned before Bind, and the
        // title is taken before base.Bind pushes the first IsNew.
        _objTitle = _TxtTitle.gameObject;
        base.Bind();

    }
}
