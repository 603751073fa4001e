/*
 * Controller for effect view models; initialization is left entirely to the generated base class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;


public class EffectBattleController : EffectBattleControllerBase
{
    public override void InitializeEffectBattle(EffectBattleViewModel viewModel)
    {
        base.InitializeEffectBattle(viewModel);
    }
}
