/*
 * Builds the slots of the multi-equipment grid. InitializeNewMultiEquip starts a coroutine that
 * creates MaxEquip equipment view models, one per frame, and it does so only while the list is
 * still empty, so a repeated call adds no second set. The other overrides defer to the base class.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using System.Collections;
using UniRx;

public class GachaNewMultiEquipAnimController : GachaNewMultiEquipAnimControllerBase
{
    public override void InitializeGachaNewMultiEquipAnim(GachaNewMultiEquipAnimViewModel viewModel)
    {
        base.InitializeGachaNewMultiEquipAnim(viewModel);
    }

    private IEnumerator LoadEquips(GachaNewMultiEquipAnimViewModel viewModel) {
        for (int i = 0; i < viewModel.MaxEquip; i++) {
            var equip = this.CreateViewModel<EquipViewModel>();
            // Slots are filled by position; the gacha controller writes equipment i into slot i,
            // so all slots must exist before it loads the equipment.
            viewModel.Equips.Add(equip);
            yield return null;
        }
        yield return null;
    }

    public override void InitializeNewMultiEquip(GachaNewMultiEquipAnimViewModel viewModel)
    {
        base.InitializeNewMultiEquip(viewModel);
        if (viewModel.Equips.Count == 0) {
            Observable.FromCoroutine(() => LoadEquips(viewModel))
                .Subscribe(_ => { });
        }
    }

    public override void ShowNewMultiEquipDone(GachaNewMultiEquipAnimViewModel viewModel)
    {
        base.ShowNewMultiEquipDone(viewModel);
    }

    public override void LoadNewMultiEquipDone(GachaNewMultiEquipAnimViewModel viewModel)
    {
        base.LoadNewMultiEquipDone(viewModel);
    }
}
