/*
 * Impact effect view that loads its prefab at local origin with unit scale and returns itself to
 * the impact-effect pool when the effect ends. The end comes from the prefab's SkillEffect when it
 * has one, and otherwise from DestroyEffect registered as callback 16 on the battle view model. A
 * positive PauseTime marks the SkillEffect as a hit effect. It also starts a SkillPauseEffect
 * pause unless one is already in progress.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ImpactEffectBattleView : ImpactEffectBattleViewBase {

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);
    }

    public override void Bind(){
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void LoadMainObject()
    {

        if (EffectBattle.EffectId != 0){
            Action<GameObject> action = (gameObj) => {
                if (gameObj != null){
                    _main = UnityEngine.Object.Instantiate(gameObj);
                    _main.transform.SetParent(this.gameObject.transform);
                    _main.transform.localScale = new Vector3(1, 1, 1);
                    _main.transform.localPosition = new Vector3(0, 0, 0);


                    SkillEffect skillEffect = _main.GetComponent<SkillEffect>();
                    if (skillEffect != null){
                        skillEffect.onEffectComplete = this.DestroyEffect;

                        // This runs inside the load callback, so the hit flag is set only once the
                        // prefab has loaded.
                        if (EffectBattle.PauseTime > 0) {
                            skillEffect.IsHitEffect = true;
                        }
                    }else{
                        BattleManager.Instance.battleViewModel.AddCallBack(16, DestroyEffect);
                    }
                }else{
                    BattleManager.Instance.battleViewModel.AddCallBack(16, DestroyEffect);
                }
            };
            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, action);
        }else{
            BattleManager.Instance.battleViewModel.AddCallBack(16, DestroyEffect);
        }

        // Runs right away rather than in the load callback, so the pause starts even if the prefab
        // loads later or not at all. A pause already in progress is neither restarted nor
        // extended.
        if (!Singleton<SkillPauseEffect>.Instance.IsPauseProgress && EffectBattle.PauseTime > 0){
            Singleton<SkillPauseEffect>.Instance.OnPauseEffect(EffectBattle.PauseTime, null);
        }
    }



    public override void DestroyEffect()
    {
        // Unity's overloaded comparison is false once this component is destroyed, so a callback
        // that fires after that does nothing.
        if (this != null)
        {
            if (_main != null)
            {
                UnityEngine.Object.Destroy(_main);
                _main = null;
            }
            ObjectPoolManager.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeImpactEffect);
        }
    }
}
