using System;
using UnityEngine;
using DG.Tweening;

public class BuffBattleView : BuffBattleViewBase {
    GameObject _main; 

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();

        BuffBattle.View = this.gameObject;
        LoadMainObject();
    }

    /// <summary>
    /// Loads the effect prefab by id and parents a copy at local origin with unit scale. EffectId 0
    /// means no visual. Loading is asynchronous, so _main may still be null when the buff is
    /// removed; a load that returns once the view is pooled or shows another buff is dropped.
    /// </summary>
    public void LoadMainObject(){
        if (BuffBattle.EffectId != 0){
            //Load EffectId

            var buff = BuffBattle;
            Action<GameObject> action = (gameObj) => {
                if (gameObj != null && this.gameObject.activeSelf && BuffBattle == buff){
                    _main = UnityEngine.Object.Instantiate(gameObj);
                    _main.transform.SetParent(this.gameObject.transform);
                    _main.transform.localScale = new Vector3(1, 1, 1);
                    _main.transform.localPosition = new Vector3(0, 0, 0);
                }
            };

            AssetLoaderManager.Instance.LoadPrefab(BuffBattle.EffectId, action);
        }
    }

    /// <summary>
    /// Destroys the loaded visual before pooling so a reused view does not carry an old effect.
    /// </summary>
    public override void RemoveBuffBattleExecuted(RemoveBuffBattleCommand command)
    {
        if (_main != null){
            UnityEngine.Object.Destroy(_main);
            _main = null;
        }

        ObjectPoolManager.Instance.AddObjectToAvailable(this.gameObject, ObjectPoolType.TypeBuffEffect);
    }
}
