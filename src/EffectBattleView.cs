/*
 * Base for pooled battle effect views. After binding it stores its GameObject on the view model
 * and calls LoadMainObject. Subclasses override LoadMainObject and DestroyEffect and keep the
 * instantiated prefab in _main.
 */
using UnityEngine;
using DG.Tweening;


public class EffectBattleView : EffectBattleViewBase {

    protected GameObject _main;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();

    }

    public override void AfterBind(){
        base.AfterBind();
        EffectBattle.View = this.gameObject;
        LoadMainObject();
    }

    public override void PositionViewChanged(Vector3 arg1)
    {
    }

    public virtual void LoadMainObject(){

    }

    public virtual void DestroyEffect(){

    }
}
