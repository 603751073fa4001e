/*
 * Fills the arena victory popup with the score and bonus honor, and on continue leaves the battle
 * and schedules the arena screen. ResultDataChanged narrows the shared result type to the arena
 * result to fill both labels. GoContinueExecuted calls QuitBattle before it publishes the screen
 * command through the kernel.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class BattleArenaWinView : BattleArenaWinViewBase
{
    #region Fields

    public Text LbScore;
    public Text LbBonusHonor;
    public GameObject BoxHolder;


    #endregion

    #region Public Properties

    #endregion

    #region Public Methods and Operators

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }

    #endregion

    #region Methods

    public override void ResultDataChanged(BattleResultData arg1)

    {
        if (arg1 == null) return;
        

        // The explicit cast needs the arena result subtype; any other BattleResultData subtype
        // raises InvalidCastException.
        BattleArenaResultData resultData =  (BattleArenaResultData) arg1;
        // Score and bonus are joined into one string, so Score 1200 with BonusScore 300 shows
        // "1200(300)".
        SetText(LbScore, resultData.Score.ToString() +"(" +  resultData.BonusScore.ToString()+ ")", "{0}");
        SetText(LbBonusHonor, resultData.BonusHonor.ToString(), "{0}");
    }


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }


    public override void GoContinueExecuted(GoContinueCommand command)
    {
        QuitBattle();
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(ArenaViewModel),
            Schedule = true,
        });
    }

    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleArenaWinView"});
    }

    public override void ShowAnimLeader()
    {
    }
    #endregion
}
