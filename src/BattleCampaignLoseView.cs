/*
 * Offers the player who lost a campaign battle a paid continue, and otherwise sends them to one of
 * three screens. ResultDataChanged sets the continue fee at 10 Ruby and writes it into BattleLose
 * for the recovery flow. Each Handle* command stores a route in indexClosePopup before it closes
 * the popup. GoContinueExecuted later reads that index to pick the adventure map, gacha or hero
 * menu. A successful continue request sets IsRecoverBattle, which makes
 * CheckGoContinueOrOpenRewardExecuted return instead of issuing GoContinue.
 */
using System;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;

using UnityEngine;
using UnityEngine.UI;

public class BattleCampaignLoseView : BattleCampaignLoseViewBase
{
    #region Fields

    public GameObject Step2;

    public CurrencyViewer MoneyViewer;
    public Text LbContinueFee;
    /// <summary>
    /// Route picked by the last Handle* command: 0 (the default) is the adventure map, 1 is gacha,
    /// and 2 or any other value is the hero menu.
    /// </summary>
    private int indexClosePopup;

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

    /// <summary>
    /// arg1 is not read, so every result gets the same 10 Ruby fee.
    /// </summary>
    public override void ResultDataChanged(BattleResultData arg1)
    {
        int contiueRuby = 10;
        MoneyViewer.SetType(CurrencyType.Ruby);
        LbContinueFee.text = "×"+contiueRuby;
        BattleLose.CurrencyTypeRecover = CurrencyType.Ruby;
        BattleLose.ValueRecover = contiueRuby;
    }

    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleCampaignLoseView"});
    }

    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        // Once the battle is being recovered, the end-of-battle flow stops here so the fight goes
        // on.
        if (BattleLose.IsRecoverBattle)
        {
            return;
        }
        this.BattleEndStatus.Execute(new GoContinueCommand());
    }

    public override void GoHomeExecuted(GoHomeCommand command)
    {
        QuitBattle();
    }

    public override void GoContinueExecuted(GoContinueCommand command)
    {
        // Wrapped in a delegate so that AddFriend can run it after its own step, or it runs at
        // once.
        Action action = delegate
        {
            QuitBattle();
            if (indexClosePopup == 0)
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(AdventureMapViewModel), Schedule = true, ShowLoading = true});
            }else if (indexClosePopup == 1)
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(GachaViewModel), Schedule = true});

            }else
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(HeroMenuViewModel), Schedule = true});

            }
        };
        // The friend step is offered only on the back route; the gacha and hero menu routes skip
        // it.
        if (this.HasAddFriend() && indexClosePopup == 0)
        {
            this.AddFriend(action);
        }
        else
        {
            action();
        }
    }

    public override void SetEventSound()
    {
        PopupAnimator.OnCustomEvent1 += OnPlaySE;
    }

    public void GotoLostConfirm()
    {
        Step2.SetActive(true);
    }

    public void GotoContinueBattle()
    {
        AdventureMissionContinueRequest request = new AdventureMissionContinueRequest();
        request.Request<AdventureMissionContinueRespone>((respone) =>
        {
            // Only status 200 with a BattleViewModel result recovers the battle. Other statuses
            // and the empty error callback leave the popup open.
            if (respone.Status == 200)
            {
                BattleViewModel battle = BattleLose.ResultData.Battle as BattleViewModel;
                if (battle != null)
                {
                    // Set before ClosePopup and Recover, so any later
                    // CheckGoContinueOrOpenRewardExecuted returns early.
                    BattleLose.IsRecoverBattle = true;
                    ClosePopup();
                    battle.Recover();
                }
            }
        }, (e) =>
        {
           
        });
    }

    public override void HandleBackExecuted(HandleBackCommand command)
    {
        base.HandleBackExecuted(command);
        // The route is stored before ClosePopup so that GoContinueExecuted can read it afterwards.
        indexClosePopup = 0;
        ClosePopup();
        
    }

    public override void HandleContinueExecuted(HandleContinueCommand command)
    {
        base.HandleContinueExecuted(command);
        GotoContinueBattle();
    }

    public override void HandleOpenGachaTopExecuted(HandleOpenGachaTopCommand command)
    {
        base.HandleOpenGachaTopExecuted(command);
        indexClosePopup = 1;
        ClosePopup();
    }

    public override void HandleOpenHeroMenuExecuted(HandleOpenHeroMenuCommand command)
    {
        base.HandleOpenHeroMenuExecuted(command);
        indexClosePopup = 2;
        ClosePopup();
    }

    #endregion
}
