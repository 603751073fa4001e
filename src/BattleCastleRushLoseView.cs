/*
 * Shows the result of a lost castle rush battle. Going home closes the popup and quits. Continuing
 * quits and schedules the castle rush screen, first offering the friend step when HasAddFriend
 * allows it.
 */
using System;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class BattleCastleRushLoseView : BattleCastleRushLoseViewBase
{
    #region Fields

    public Text LbDamage;
    public Text LbTotalDamage;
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
        

        BattleCastleRushResultData resultData = (BattleCastleRushResultData) arg1;
        // LbTotalDamage gets the result's Time as minutes and seconds. LbDamage gets the damage
        // wrapped in brackets, so 450 shows "(+450)".
        SetText(LbTotalDamage, TimeHelper.ConvertFromSecondsToFormatMinuteSecondJP(resultData.Time));
        LbDamage.text = "(+" + resultData.Damage.ToString() + ")";
    }


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }


    public override void GoHomeExecuted(GoHomeCommand command)
    {
        // The popup closes first, without its close going on (GoContinue).
        Publish(new ClosePopupCommand(){ContentViewName = "BattleCastleRushLoseView", BeforeClose = vm => { }});
        QuitBattle();
    }

    public override void GoContinueExecuted(GoContinueCommand command)
    {
        // Deferred so that AddFriend can run it after its own step.
        Action action = (() =>
        {
            QuitBattle();
            uFrameKernel.Instance.Publish(new OpenScreenCommand()
            {
                ContentType = typeof(CastleRushScreenViewModel),
                Schedule = true,
            });
        });
        // Unlike the lose popups that use a route index, the friend step here depends only on
        // HasAddFriend.
        if (this.HasAddFriend())
        {
            this.AddFriend(action);
        }
        else
        {
            action();
        }
    }

    public override void PlaySound()
    {
        // Plays the track that the master settings return for the key "WinBattle".
        AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("WinBattle"), 1f, null);
    }

    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleCastleRushLoseView"});
    }

    /// <summary>
    /// The hero leader plays "idle" on this popup.
    /// </summary>
    protected override string GetAnimForHeroLeader()
    {
        return "idle";
    }
    #endregion
}
