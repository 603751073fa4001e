/*
 * Shows a background effect prefab under this pooled view and keeps the front-ground parallax
 * layer faded out while the effect's SkillEffect is running. LoadMainObject caches the SkillEffect
 * and points its completion callback at EffectDone. Update then calls OnFadeOut every frame while
 * that cache is set. EffectDone clears the cache and calls OnFadeIn once. DestroyEffect removes
 * the copy and returns this view to the pool as a background effect.
 */
using System;
using UnityEngine;

public class BackgroundEffectBattleView : BackgroundEffectBattleViewBase
{
     /// <summary>
     /// Set only while a loaded effect that has a SkillEffect is playing; a non-null value is what
     /// makes Update fade the front layer out.
     /// </summary>
     private SkillEffect _cacheSkillEffect;
    #region Execute Logic Times
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    public override void AfterBind()
    {
        base.AfterBind();
    }
    #endregion
    #region Reactions
    #endregion

    #region Commands

    #endregion

        #region Load Main Object

    public override void LoadMainObject()
    {
        // When EffectId is 0, nothing is loaded and nothing is queued to end the effect.
        if (EffectBattle.EffectId != 0)
        {
            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, gameObj =>
            {
                if (gameObj != null)
                {
                    _main = GameObject.Instantiate(gameObj);
                    _main.transform.SetParent(this.gameObject.transform);
                    _main.transform.localScale = new Vector3(1f, 1f, 1f);
                    _main.transform.localPosition = new Vector3(0f, 0f, 0f);
                    _cacheSkillEffect = _main.GetComponent<SkillEffect>();
                    if(_cacheSkillEffect!=null)
                    {
                        _cacheSkillEffect.onEffectComplete = EffectDone;
                    }
                }
            });
        }
    }

    public override void Update()
    {
        base.Update();
        // Skips the fade while no battle exists, because the parallax layer is reached through the
        // battle.
        if (BattleManager.Instance.battle == null)
        {
            return;
        }
        if(_cacheSkillEffect!=null)
        {
            BattleManager.Instance.battle.ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeOut();
        }
    }

    public void EffectDone()
    {
        // Clearing the cache first stops Update from fading the layer out again on the next frame.
        _cacheSkillEffect = null;
        BattleManager.Instance.battle.ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeIn();
    }
    #endregion Load Main Object

    
    public override void PositionViewChanged(Vector3 arg1)
    {
        // Moves this view in world space to the position pushed from the view model.
        base.transform.position = arg1;
    }

    public override void DestroyEffect()
    {
        if (_main != null)
        {
            GameObject.Destroy(_main);
            _main = null;
        }
        Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeBGEffect);
    }
}
