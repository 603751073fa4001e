/*
 * Loads the aim-target effect prefab named by the view model's EffectId, puts a copy under this
 * pooled view, and arranges for DestroyEffect to run once the effect ends. DestroyEffect removes
 * that copy and returns this view's own game object to the object pool as an aim effect.
 * LoadMainObject and DestroyEffect therefore form one load-then-release cycle for each use of the
 * pooled view.
 */
using System;
using UnityEngine;

public class AimTargetEffectBattleView : AimTargetEffectBattleViewBase
{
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
        // An EffectId of 0 loads nothing, but DestroyEffect is still queued through the battle
        // view model with the value 16, so the view returns to the pool either way.
        if (EffectBattle.EffectId != 0)
        {
            AssetLoaderManager.Instance.LoadPrefab(EffectBattle.EffectId, gameObj =>
            {
                if (gameObj != null)
                {
                    // The copy is parented, then reset to unit scale and zero local position, so
                    // it sits exactly on this view's transform.
                    _main = GameObject.Instantiate(gameObj);
                    _main.transform.SetParent(this.gameObject.transform);
                    _main.transform.localScale = new Vector3(1f, 1f, 1f);
                    _main.transform.localPosition = new Vector3(0f, 0f, 0f);

                    // A prefab with a SkillEffect ends through that component's completion
                    // callback. Without one, or when the loader yields null, DestroyEffect is
                    // queued on the battle with the value 16.
                    if (_main.GetComponent<SkillEffect>() != null)
                    {
                        _main.GetComponent<SkillEffect>().onEffectComplete = DestroyEffect;
                    }
                    else
                    {
                        BattleManager.Instance.battle.Battle.AddCallBack(16, DestroyEffect);
                    }
                }
                else
                {
                    BattleManager.Instance.battle.Battle.AddCallBack(16, DestroyEffect);
                }
            });
        }
        else
        {
            BattleManager.Instance.battleViewModel.AddCallBack(16, DestroyEffect);
        }
    }
    #endregion Load Main Object


    #region Destroy Effect

    public override void DestroyEffect()
    {
        if (_main != null)
        {
            GameObject.Destroy(_main);
            // Clearing the reference means a second call skips the destroy and only re-pools the
            // view.
            _main = null;
        }
        Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeAimEffect);
    }
    #endregion
}
