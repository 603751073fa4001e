/*
 * Starts a battle. CreateBattleType has BattleManager build a fresh battle view model, stops the
 * music and turns off automatic stamina gain. It then asks the manager view model to create the
 * view for that battle.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;


public class BattleTypeManagerController : BattleTypeManagerControllerBase
{
    public override void InitializeBattleTypeManager(BattleTypeManagerViewModel viewModel)
    {
        base.InitializeBattleTypeManager(viewModel);
    }

    public override void CreateBattleTypeView(BattleTypeManagerViewModel viewModel, BattleViewModel arg)
    {
        base.CreateBattleTypeView(viewModel, arg);
    }

    public override void CreateBattleType(BattleTypeManagerViewModel viewModel)
    {
        base.CreateBattleType(viewModel);
        Cheater.AddLogDebug("CreateBattleType battleTypeManagerController");
        BattleManager.Instance.CreateBattleViewModel();
        AudioManager.Instance.StopMusic();
        Singleton<GameManager>.Instance.IsAutoIncreaseStamina = false;
        // Reads battleViewModel only after CreateBattleViewModel has run above, so the view is
        // built for the battle just created.
        viewModel.ExecuteCreateBattleTypeView(BattleManager.Instance.battleViewModel);
    }
}
