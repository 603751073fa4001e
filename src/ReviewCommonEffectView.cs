/*
 * Previews one hero together with one selected effect. HeroChanged replaces the hero view under
 * HeroParent, and CurrentEffectChanged loads the effect prefab asynchronously, shows a loading
 * object meanwhile and places the effect under the same parent. A version counter lets only the
 * most recent effect request finish. GetImpactPoint is also used by ReviewBattleView to place its
 * effects.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// View for common effect, effect + hit animation of char
/// </summary>
public class ReviewCommonEffectView : ReviewCommonEffectViewBase
{
    public GameObject ObjHeroAnimPrefab;
    public Transform HeroParent;
    public Transform EffectParent;
    public GameObject ObjLoading;
    private GameObject _objCurrentEffect;
    private HeroAnimationView _heroAnimation;
    /// <summary>
    /// Incremented on each effect request, and a load callback whose captured version is older than
    /// this is ignored. Example: requests 1 and 2 arrive in quick succession, and the callback for
    /// request 1 returns early.
    /// </summary>
    private int _effectLoadVersion;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    public override void CurrentEffectChanged(GameResourceViewModel arg1)
    {
        base.CurrentEffectChanged(arg1);
        // A null effect returns before the old effect is destroyed, so the previous effect stays
        // on screen.
        if (arg1 == null)
        {
            return;
        }

        if (_objCurrentEffect != null)
        {
            GameObject.Destroy(_objCurrentEffect);
            _objCurrentEffect = null;
        }

        long prefabId = ReviewCommonEffect.CurrentEffect.Resource.Id;
        OpenLoading();
        int loadVersion = ++_effectLoadVersion;
        AssetLoaderManager.Instance.LoadPrefab(prefabId, (gameObj) =>
        {
            // Stale callbacks return before CloseLoading, so the loading object stays up until the
            // latest request completes. A null prefab from the latest request still closes it.
            if (loadVersion != _effectLoadVersion)
            {
                return;
            }
            if (gameObj != null)
            {
                //Init effect to slot
                GameObject curObj = GameObject.Instantiate(gameObj);
                curObj.transform.SetParent(HeroParent);
                curObj.transform.localScale = Vector3.one;

                Vector3 impactPoint;
                SkillEffect skillEff = curObj.GetComponent<SkillEffect>();
                if (skillEff != null)
                {
                    impactPoint = GetImpactPoint(HeroParent.gameObject, ReviewCommonEffect.Hero.Hero, skillEff.EffectPivotType);
                }
                else
                {
                    impactPoint = GetImpactPoint(HeroParent.gameObject, ReviewCommonEffect.Hero.Hero, EffectPivotType.Bottom);
                }

                impactPoint.x = impactPoint.x * curObj.transform.localScale.x;
                impactPoint.y = impactPoint.y * curObj.transform.localScale.y;
                impactPoint.z = impactPoint.z * curObj.transform.localScale.z;
                curObj.transform.localPosition = impactPoint;

                _objCurrentEffect = curObj;
            }
            CloseLoading();
        });
    }

    public override void HeroChanged(HeroAnimationViewModel arg1)
    {
        base.HeroChanged(arg1);

        if (arg1 == null || arg1.Hero == null)
        {
            return;
        }

        // The previous hero view is destroyed first, so at most one hero preview exists.
        if (_heroAnimation != null)
        {
            Destroy(_heroAnimation.gameObject);
            _heroAnimation = null;
        }

        _heroAnimation = InstantiateView(ObjHeroAnimPrefab, arg1) as HeroAnimationView;
        InitTrans(_heroAnimation, Vector3.zero, true, HeroParent);

        if (_heroAnimation != null)
        {
            // Layer 5 is Unity's built-in UI layer, matching what ReviewBattleView uses for
            // effects.
            Utilities.SetLayerOnAll(_heroAnimation.gameObject, 5);
        }
    }

    #region Init Components

    public override ViewBase EffectsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }


    public override void EffectsRemoved(ViewBase view)
    {
        base.EffectsRemoved(view);
        if (view != null && view.gameObject != null)
        {
            GameObject.Destroy(view.gameObject);
        }
    }

    #endregion

    #region Misc

    /// <summary>
    /// Reparents and resets the transform. Vector2.one converts to (1, 1, 0), so the z scale
    /// becomes 0.
    /// </summary>
    private void InitTrans(Component viewBase, Vector3 pos, bool active, Transform parent)
    {
        Transform t = viewBase.transform;
        t.SetParent(parent);
        t.localScale = Vector2.one;
        t.localPosition = pos;
        t.gameObject.SetActive(active);
    }


    public void OpenLoading()
    {
        ObjLoading.SetActive(true);
    }

    public void CloseLoading()
    {
        ObjLoading.SetActive(false);
    }

    #endregion

    #region Spine animation

    /// <summary>
    /// Returns Vector3.zero for every hero and pivot, so callers place effects at their parent's
    /// origin, scaled by nothing.
    /// </summary>
    public static Vector3 GetImpactPoint(GameObject hero, UserHero userHero, EffectPivotType pivot = EffectPivotType.Hit)
    {
        Vector3 vectZero = Vector3.zero;

        return vectZero;
    }

    #endregion

}
