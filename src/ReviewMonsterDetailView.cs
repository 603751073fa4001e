/*
 * Shows a single hero for inspection. A new hero replaces the one animated view under HeroParent,
 * fills the name, type, category and bone-count labels, and reloads skins. Motion, loop and speed
 * changes are applied to that view's Spine skeleton, and the selected motion's duration is shown.
 * Effects load asynchronously and are placed at an impact point on the hero. The button handlers
 * only change the view model's Scale and MotionScale, and the change handlers apply those values
 * to the transform and the skeleton.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class ReviewMonsterDetailView : ReviewMonsterDetailViewBase
{
    /// <summary>
    /// Format templates for the bone-count and motion-duration labels.
    /// </summary>
    private const string StringBones = "Bones: {0}";
    private const string StringDuration = "Duration: {0} s";

	public GameObject PanelSkins;
	public GameObject PanelBuffs;
    public GameObject PanelMotions;

	public Text LbScaleRatio;
    public Text LbMotionScaleRatio;
    
    public Text LbBones;
    public Text LbDurations;

    public Text LbPausePlay;

    public Text LbName;
    public Text LbType;

    public Text LbCatergory;
    public Text LbSubCatergory;
    public GameObject ObjHeroAnimPrefab;

    public Transform HeroParent;
    /// <summary>
    /// The current effect and the hero view are each destroyed before a replacement is created.
    /// </summary>
    private GameObject _objCurrentEffect;
    private HeroAnimationView _heroAnimation;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    public override void ScaleChanged(float arg1)
    {
        // HeroParent is scaled as a whole, so the hero and any effect parented under it resize
        // together.
        SetText(LbScaleRatio, arg1.ToString("F1"));
        HeroParent.transform.localScale = new Vector3(arg1, arg1, arg1);
    }

    public override void HeroChanged(HeroAnimationViewModel arg1)
    {
        // A missing hero or hero model leaves the current view in place.
        if (arg1 == null || arg1.Hero == null)
            return;

        if (_heroAnimation != null)
        {
            UnityEngine.Object.Destroy(_heroAnimation.gameObject);
            _heroAnimation = null;
        }

        // The 'as' cast gives null when the prefab's view is not a HeroAnimationView.
        _heroAnimation = InstantiateView(ObjHeroAnimPrefab, arg1) as HeroAnimationView;
        InitTrans(_heroAnimation, Vector3.zero, true, HeroParent);

        if (_heroAnimation != null)
        {
            Utilities.SetLayerOnAll(_heroAnimation.gameObject, 5);
            // Info is filled now and again when loading completes, because the bone count needs a
            // loaded skeleton.
            UpdateHeroInfo();
            _heroAnimation.OnLoadCompletedCallback = UpdateHeroInfo;
        }

        // Skins are reloaded each time a hero is shown.
        ExecuteDetailReloadSkins();
    }

    public override uFrame.MVVM.Views.ViewBase SkinsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public override void SkinsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.SkinsAdded(view);
    }

    public override void SkinsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public override void CreateEffectExecuted(CreateEffectCommand command)
    {
        base.CreateEffectExecuted(command);

        // Effects replace one another rather than stacking, so the previous effect is destroyed
        // before the next load starts.
        if (_objCurrentEffect != null)
        {
            Destroy(_objCurrentEffect);
            _objCurrentEffect = null;
        }

        // The load is asynchronous. The callback runs later and only then records the new effect.
        AssetLoaderManager.Instance.LoadPrefab(command.Argument.Resource.Id,
            gameObj =>
            {
                if (gameObj != null)
                {
                    var go = UnityEngine.Object.Instantiate<GameObject>(gameObj);
                    go.transform.SetParent(HeroParent.transform);
                    go.transform.localScale = Vector3.one;
                
                    Vector3 position;
                    SkillEffect skillEffect = go.GetComponent<SkillEffect>();
                    if (skillEffect != null)
                    {
                        // The effect's own pivot is used when it has a SkillEffect component.
                        // Otherwise the bottom of the hero is used.
                        position = ReviewCommonEffectView.GetImpactPoint(HeroParent.gameObject, ReviewMonsterDetail.Hero.Hero, skillEffect.EffectPivotType);
                    }
                    else
                    {
                        position = ReviewCommonEffectView.GetImpactPoint(HeroParent.gameObject, ReviewMonsterDetail.Hero.Hero, EffectPivotType.Bottom);
                    }

                    // Because localScale was just set to one, this multiplication leaves the point
                    // as it is, so (0, 1.5, 0) stays (0, 1.5, 0).
                    position.x *= go.transform.localScale.x;
                    position.y *= go.transform.localScale.y;
                    position.z *= go.transform.localScale.z;
                    go.transform.localPosition = position;

                    _objCurrentEffect = go;
                }

            });
    }

    public override uFrame.MVVM.Views.ViewBase MotionsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public override void CurrentMotionChanged(ReviewMotionViewModel arg1)
    {
        base.CurrentMotionChanged(arg1);

        if (_heroAnimation != null)
        {
            var skeleton = _heroAnimation.skeleton.skeleton;
            if (skeleton != null)
            {
                var spineAnim = skeleton.data.FindAnimation(arg1.Name);
                if (spineAnim != null)
                {
                    // The motion loops or plays once according to IsLoopMotion, and a 2.5-second
                    // clip shows "Duration: 2.5 s".
                    _heroAnimation.skeleton.state.SetAnimation(0, arg1.Name, ReviewMonsterDetail.IsLoopMotion);
                    SetText(LbDurations, String.Format(StringDuration, spineAnim.Duration.ToString("F1")));
                }
            }
        }
    }

    /// <summary>
    /// The current motion is restarted with the new loop setting so the change applies at once.
    /// </summary>
    public override void IsLoopMotionChanged(bool isloop)
    {
        base.IsLoopMotionChanged(isloop);

        ReviewMotionViewModel currentmotion = ReviewMonsterDetail.CurrentMotion;
        if (currentmotion != null && _heroAnimation != null && _heroAnimation.skeleton != null)
        {
            var skeleton = _heroAnimation.skeleton.skeleton;
            if (skeleton != null)
            {
                var spineAnim = skeleton.data.FindAnimation(currentmotion.Name);
                if (spineAnim != null)
                {
                    _heroAnimation.skeleton.state.SetAnimation(0, currentmotion.Name, isloop);
                    SetText(LbDurations, String.Format(StringDuration, spineAnim.Duration.ToString("F1")));
                }
            }
        }
    }

    public override void IsShowHeroesChanged(bool arg1)
    {
        base.IsShowHeroesChanged(arg1);

        // Hiding HeroParent also hides any effect parented under it.
        HeroParent.gameObject.SetActive(arg1);
    }

    public override void MotionScaleChanged(float arg1)
    {
        base.MotionScaleChanged(arg1);
        // The value is shown with two decimals, so 1.4 shows as "1.40".
        SetText(LbMotionScaleRatio, arg1.ToString("F2"));
        if(_heroAnimation != null && _heroAnimation.skeleton != null)
        {
            // Writing timeScale here also replaces a zero set by OnMotionPausePlay, which resumes
            // playback.
            _heroAnimation.skeleton.timeScale = ReviewMonsterDetail.MotionScale;
        }
    }

    public override void CurrentSkinChanged(HeroSkinItemViewModel arg1)
    {
        base.CurrentSkinChanged(arg1);

    }

    void UpdateHeroInfo()
    {
        var hero = ReviewMonsterDetail.Hero.Hero;
        // Master is cast to MasterHero. When it is another type, the category labels keep their
        // old text.
        var masterHero = ReviewMonsterDetail.Hero.Hero.Master as MasterHero;
        if (_heroAnimation != null && _heroAnimation.skeleton != null && _heroAnimation.skeleton.skeleton != null)
        {
            SetText(LbBones, string.Format(StringBones, _heroAnimation.skeleton.skeleton.Bones.Count));
        }
        else
        {
            // This is shown while the skeleton is not loaded. The load-completed callback later
            // replaces it with the count.
            SetText(LbBones, "Error");
        }

        if (hero != null)
        {
            SetText(LbName, hero.Master.Name);
            SetText(LbType, hero.Master.Type.ToString());
        }

        if (masterHero != null)
        {
            SetText(LbCatergory, masterHero.Categories.ToString());
            SetText(LbSubCatergory, masterHero.SubCategories.ToString());
        }

    }

    void InitTrans(ViewBase viewBase, Vector3 pos, bool active, Transform parent)
    {
        var t = viewBase.transform;
        t.SetParent(parent);
        t.localScale = Vector2.one;
        t.localPosition = pos;
        t.gameObject.SetActive(active);
    }

    public void OnScaleUp()
    {
        ReviewMonsterDetail.Scale += 0.1f;
    }

    public void OnResetScale()
    {
        ReviewMonsterDetail.Scale = 1.0f;
    }

    public void OnScaleDown()
    {
        var scale = ReviewMonsterDetail.Scale - 0.1f;
        if(scale < 0f)
        {
            scale = 0;
        }

        ReviewMonsterDetail.Scale = scale;
    }

    public void OnMotionPausePlay()
    {
        var speed = _heroAnimation.skeleton.timeScale;
        // A timeScale of zero means paused, so playback resumes at MotionScale. Otherwise it
        // pauses. The label names the action the next press will perform.
        if(Math.Abs(speed) < Single.Epsilon)
        {
            SetText(LbPausePlay, "PAUSE");
            _heroAnimation.skeleton.timeScale = ReviewMonsterDetail.MotionScale;
        }
        else
        {
            SetText(LbPausePlay, "PLAY");
            _heroAnimation.skeleton.timeScale = 0f;
        }
    }

    public void OnMotionScaleUp()
    {
        // The speed rises in steps of 0.2 with no upper limit.
        ReviewMonsterDetail.MotionScale += 0.2f;
    }

    public void OnMotionScaleDown()
    {
        // The speed is clamped at zero, so 0.1 minus 0.2 gives 0, and through MotionScaleChanged
        // that stops the animation.
        var scale = ReviewMonsterDetail.MotionScale - 0.2f;
        if (scale < 0f)
        {
            scale = 0;
        }

        ReviewMonsterDetail.MotionScale = scale;
    }

	public void OnShowSkinPopup()
	{
		PanelSkins.SetActive(true);
	}

	public void OnCloseSkinPopup()
	{
		PanelSkins.SetActive(false);
	}

	public void OnShowBuffEffectPopup()
	{
		PanelBuffs.SetActive(true);
	}

	public void OnCloseBuffEffectPopup()
	{
		PanelBuffs.SetActive(false);
	}

	public void OnShowMotionPopup()
    {
        if (_heroAnimation != null)
        {
            foreach(var motion in ReviewMonsterDetail.Motions)
            {
                // Motions that the loaded skeleton does not contain are hidden, so the popup lists
                // only ones it can play.
                var spineAnim = _heroAnimation.skeleton.skeleton.data.FindAnimation(motion.Name);
                motion.Visible = spineAnim != null;
            }
        }
        
        PanelMotions.SetActive(true);
    }

	public void OnCloseMotionPopup()
	{
		PanelMotions.SetActive(false);
	}
}
