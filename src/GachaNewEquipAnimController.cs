/*
 * Adds nothing to its base controller; the single equipment reveal view model is initialized
 * entirely by the base class.
 */
using System;
using uFrame.MVVM;
using UnityEngine;

using Object = UnityEngine.Object;

public class GachaNewEquipAnimController : GachaNewEquipAnimControllerBase
{
    public override void InitializeGachaNewEquipAnim(GachaNewEquipAnimViewModel viewModel)
    {
        base.InitializeGachaNewEquipAnim(viewModel);
    }
}
