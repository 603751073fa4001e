/*
 * Cut-in effect view that attaches itself to a camera, loads its effect prefab and keeps the
 * foreground parallax layer faded while that effect's SkillEffect runs. OnCutIn parents the view
 * to the camera, and Update scales it with the camera's orthographic size. EffectDone fades the
 * foreground back in when the effect completes. DestroyEffect returns the view to the cut-in pool.
 */
using System;
using UnityEngine;
using uFrame.MVVM.Views;

public class CutInEffectBattleView : CutInEffectBattleViewBase {

    private Camera mainCamera;
    /// <summary>
    /// Camera size used for the last scaling; the scale is recomputed only when that size changes.
    /// </summary>
    private float lastSize;
    private SkillEffect _cacheSkillEffect;
    private bool isCutIn = true;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public void OnCutIn(Camera camera)
    {
        isCutIn = true;
        mainCamera = camera;
        // Parenting to the camera and zeroing local x and y centers the effect on the view while
        // keeping its depth.
        transform.SetParent(camera.transform);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
    }

    public override void Update()
    {
        base.Update();

        // Nothing runs without a current battle, because the parallax lookup below goes through
        // it.
        if (BattleManager.Instance.battle == null) {
            return;
        }

        // While a skill effect is cached, the foreground fade-out is reapplied every frame until
        // the effect completes or DestroyEffect clears the cache.
        if (_cacheSkillEffect != null) {
            BattleManager.Instance.battle.ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeOut();
        }

        if (isCutIn && mainCamera != null)
        {
            if (!mainCamera.orthographicSize.Equals(lastSize))
            {
                // The resulting scale equals size / 3. Size 3 gives 1, size 6 gives ix 3 and scale
                // 2, and size 1.5 gives 0.5.
                float ix = mainCamera.orthographicSize - 3;
                float f = (1 + ix / 3);
                transform.localScale = new Vector3(f, f, 1);
                lastSize = mainCamera.orthographicSize;
            }
        }
    }

    public override void LoadMainObject()
    {
        if (EffectBattle.EffectId != 0){
            //Load EffectId
            Action<GameObject> action = (gameObj) => {
                if (gameObj != null){
                    _main = UnityEngine.Object.Instantiate(gameObj);
                    _main.transform.SetParent(this.gameObject.transform);
                    _main.transform.localScale = new Vector3(1, 1, 1);
                    _main.transform.localPosition = new Vector3(0, 0, 0);

                    // Prefabs without a SkillEffect leave the cache null, so the foreground is not
                    // faded for them.
                    _cacheSkillEffect = _main.GetComponent<SkillEffect>();
                    if (_cacheSkillEffect != null){
                        _cacheSkillEffect.onEffectComplete = EffectDone;
                    }
                }
            };

            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, action);
        }
    }


    private void EffectDone()
    {
        // Clearing the cache first stops Update from fading the layer out again on the next frame.
        _cacheSkillEffect = null;
        BattleManager.Instance.battle.ParallaxManager.FrontGroundLayer.LayerParallax.OnFadeIn();
    }


    public override void PositionViewChanged(Vector3 arg1)
    {
        // Follows position changes in world space, unlike the empty handler in EffectBattleView.
        transform.position = arg1;
    }

    public override void DestroyEffect()
    {
        if (_main != null)
        {
            UnityEngine.Object.Destroy(_main);
            _main = null;
        }

        _cacheSkillEffect = null;

        ObjectPoolManager.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeCutInEffect);
    }
}
