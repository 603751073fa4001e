/*
 * Popup shown after a lost special boss battle. It closes itself by view name, and on continue it
 * quits the battle and then schedules the lobby screen.
 */
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class BattleSpecialBossLoseView : BattleSpecialBossLoseViewBase {

    protected override void InitializeViewModel(ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();

    }

    public override void ClosePopup()
    {
        // Matched by view name rather than by view model type.
        this.Publish(new ClosePopupCommand() { ContentViewName = "BattleSpecialBossLoseView" });
    }

    public override void GoContinueExecuted(GoContinueCommand command)
    {
        QuitBattle();

        this.Publish(new OpenScreenCommand() {
            ContentType = typeof(LobbyViewModel),
            Schedule = true
        });

    }
}
