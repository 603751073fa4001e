/*
 * Plays a special impact effect in battle. For an effect id other than 0, the prefab is loaded
 * asynchronously and instantiated as a child at unit scale and zero offset, with its SkillEffect
 * completion pointed at an empty callback. PositionViewChanged sets the world position.
 * DestroyEffect destroys the instance and returns this object to the special impact pool for
 * reuse.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UniRx;

public class SpecialImpactEffectBattleView : SpecialImpactEffectBattleViewBase {
    protected override void InitializeViewModel(ViewModel model)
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

    public override void LoadMainObject()
    {
        if (EffectBattle.EffectId != 0)
        {
            Action<GameObject> act = (gameObj) =>
            {
                if (gameObj != null)
                {
                    // _main is set only for a non-null prefab, so a failed load leaves nothing for
                    // DestroyEffect to destroy.
                    _main = Instantiate(gameObj);
                    _main.transform.SetParent(gameObject.transform);
                    _main.transform.localScale = new Vector3(1, 1, 1);
                    _main.transform.localPosition = new Vector3(0, 0, 0);

                    if (_main.GetComponent<SkillEffect>() != null)
                    {
                        _main.GetComponent<SkillEffect>().onEffectComplete = EffectDone;
                    }
                }
            };
            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, act);
        }
    }

    private void EffectDone()
    {

    }

    public override void PositionViewChanged(Vector3 arg1)
    {
        this.transform.position = arg1;
    }

    public override void DestroyEffect()
    {
        if (_main != null)
        {
            Destroy(_main);
            _main = null;
        }

        // This goes to the special impact pool rather than the main effect pool, even when no
        // instance was loaded.
        Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(gameObject, ObjectPoolType.TypeSpecialImpactEffect);
    }
}
