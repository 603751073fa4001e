/*
 * Loads the caster effect prefab, parents it at local origin with unit scale on the HeroBattle
 * layer, and returns the view to the caster-effect pool once the effect ends. When the prefab has
 * a SkillEffect, its onEffectComplete signals the end. Otherwise, or when there is no effect id or
 * the load returns null, DestroyEffect is registered with callback 16 on the battle.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class CasterEffectBattleView : CasterEffectBattleViewBase {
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

                    // Moves the effect and all its children to the HeroBattle layer, so cameras
                    // that render that layer draw it.
                    Utilities.SetLayerOnAll(_main, UnityEngine.LayerMask.NameToLayer("HeroBattle"));
                    if (_main.GetComponent<SkillEffect>() != null){
                        _main.GetComponent<SkillEffect>().onEffectComplete = DestroyEffect;
                    }else{
                        BattleManager.Instance.battle.Battle.AddCallBack(16, DestroyEffect);
                    }
                }
                else{
                    BattleManager.Instance.battle.Battle.AddCallBack(16, DestroyEffect);
                }
            };

            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, action);
        }else{
            // With no effect id nothing is loaded, but the view is still released through callback
            // 16.
            BattleManager.Instance.battleViewModel.AddCallBack(16, DestroyEffect);
        }
    }

    /// <summary>
    /// Destroys the loaded copy if there is one and hands this GameObject back to the caster-effect
    /// pool. Clearing _main lets the pooled view load afresh next time.
    /// </summary>
    public override void DestroyEffect()
    {
        if (_main != null)
        {
            UnityEngine.Object.Destroy(_main);
            _main = null;
        }

        ObjectPoolManager.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeCasterEffect);
    }
}
