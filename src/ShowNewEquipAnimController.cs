/*
 * Both initialization and closing of the new-equipment display are left to the base controller;
 * this class adds no behaviour of its own.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using Object = UnityEngine.Object;

public class ShowNewEquipAnimController : ShowNewEquipAnimControllerBase
{
    public override void InitializeShowNewEquipAnim(ShowNewEquipAnimViewModel viewModel)
    {
        base.InitializeShowNewEquipAnim(viewModel);
    }

    public override void CloseShowNewEquip(ShowNewEquipAnimViewModel viewModel)
    {
        base.CloseShowNewEquip(viewModel);
    }
}
