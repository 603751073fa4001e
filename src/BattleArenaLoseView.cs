/*
 * Arena defeat popup. It plays the SHOW animation after binding and fills the score and honor
 * labels from the battle result. On Continue it leaves the battle and requests the arena screen.
 */
using UnityEngine;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class BattleArenaLoseView : BattleArenaLoseViewBase
{
    public Text LbScore;
    public Text LbBonusHonor;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }
    public override void ResultDataChanged(BattleResultData arg1)
    {
        // A null result leaves both labels unchanged.
        if (arg1 == null)
        {
            return;
        }
        // The result must be a BattleArenaResultData; the direct cast throws for any other
        // subtype.
        var raidData = (BattleArenaResultData)arg1;
        // The label text joins score and bonus; for example, Score 120 and BonusScore 30 give
        // "120(30)".
        SetText(LbScore, raidData.Score + "(" + raidData.BonusScore + ")", "{0}");
        SetText(LbBonusHonor, raidData.BonusHonor, "{0}");
    }

    #region Execute Logic Times

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    public override void AfterBind()
    {
        base.AfterBind();
        if (PopupAnimator != null)
        {
            PopupAnimator.Play("SHOW");
        }
    }
    #endregion
    #region Reactions

    #endregion

    #region Commands
    public override void GoContinueExecuted(GoContinueCommand command)
    {
        // The battle is quit first, and only then is the arena screen requested, with Schedule set
        // to true.
        QuitBattle();
        Publish(new OpenScreenCommand() { ContentType = typeof(ArenaViewModel), Schedule = true });
    }

    public override void ClosePopup()
    {
        // Names the popup to close by the literal string "BattleArenaLoseView".
        Publish(new ClosePopupCommand() { ContentViewName = "BattleArenaLoseView" });
    }
    #endregion
}
