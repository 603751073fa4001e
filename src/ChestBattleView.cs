/*
 * Chest view in battle whose click and position handlers are empty, so the click command and
 * position changes do nothing here.
 */
using UnityEngine;
using Core.MVVM;

public class ChestBattleView : ChestBattleViewBase {

    public override void OnClickChestBattleExecuted(OnClickChestBattleCommand command)
    {
    }

    public override void PositionViewChanged(Vector3 arg1)
    {
    }


    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();
    }

}
