/*
 * Drives the gacha equip view's visuals from commands: an effect command shows EffectShow and
 * hides it again half a second later, and a show-equip command swaps between the equip and
 * equip-box objects.
 */
using UnityEngine;
using System;
using UniRx;

public class EquipGaChaView : EquipGaChaViewBase
{
    public GameObject EquipGb;
    public GameObject EquipBoxGb;
    public GameObject EffectShow;

    public override void OnEffectExecuted(OnEffectCommand command)
    {
        base.OnEffectExecuted(command);
        SetActive(EffectShow, true);
        Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe(effect =>
        {
            SetActive(EffectShow, false);
        });
    }

    public override void ShowEquipExecuted(ShowEquipCommand command)
    {
        // True shows EquipGb and hides EquipBoxGb; false does the reverse, so exactly one of the
        // two is active.
        SetActive(EquipBoxGb, !command.Argument);
        SetActive(EquipGb, command.Argument);
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }


    public override void Bind()
    {
        base.Bind();
    }
}
