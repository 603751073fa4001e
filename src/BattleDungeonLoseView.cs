/*
 * Offers the player who lost a dungeon battle a continue for 10 Ruby, and otherwise sends them to
 * one of three screens. ResultDataChanged stores the fee and currency in BattleLose. Continuing
 * either sends a DungeonContinueRequest or, when the battle has a BattleOvertime delegate, calls
 * that delegate instead. Each Handle* command records a route in indexClosePopup before it closes
 * the popup. GoContinueExecuted reads that route to pick the dungeon screen, gacha or hero menu.
 * IsRecoverBattle stops CheckGoContinueOrOpenRewardExecuted once a recovery has begun.
 */
using System;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class BattleDungeonLoseView : BattleDungeonLoseViewBase
{
    #region Fields

    public GameObject Step2;

    public CurrencyViewer MoneyViewer;
    public Text LbContinueFee;
    /// <summary>
    /// Route recorded by the last Handle* command: 0 (the default) is the dungeon screen, 1 is
    /// gacha, and 2 or any other value is the hero menu.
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
    /// arg1 is not read, so the fee is always 10 Ruby.
    /// </summary>
    public override void ResultDataChanged(BattleResultData arg1)
    {
        int contiueRuby = 0;
        contiueRuby = 10;
        MoneyViewer.SetType(CurrencyType.Ruby);
        LbContinueFee.text = "x"+contiueRuby;
        BattleLose.CurrencyTypeRecover = CurrencyType.Ruby;
        BattleLose.ValueRecover = contiueRuby;
    }


    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }


    public override void ClosePopup()
    {
        Publish(new ClosePopupCommand(){ContentViewName = "BattleDungeonLoseView"});
    }

    public void GotoLostConfirm()
    {
        Step2.SetActive(true);
    }

    public void GotoContinueBattle()
    {
        BattleViewModel battle = BattleLose.ResultData.Battle as BattleViewModel;
        // With no overtime delegate, the continue goes through the server. With one, the delegate
        // runs alone, with no request, no IsRecoverBattle flag and no popup close here.
        if (battle.BattleOvertime == null)
        {
            DungeonContinueRequest request = new DungeonContinueRequest();
            request.Request<DungeonContinueRespone>((respone) =>
            {
                // Only status 200 recovers the battle. Other statuses and the empty error callback
                // leave the popup open.
                if (respone.Status == 200)
                {
                   
                    if (battle != null)
                    {
                        // Set before ClosePopup and Recover, so a later continue check returns
                        // early.
                        BattleLose.IsRecoverBattle = true;
                        ClosePopup();
                        battle.Recover();
                    }
                }
            }, (e) =>
            {
               
            });
        }
        else
        {
            battle.BattleOvertime.Invoke();
        }
        
    }

    public override void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command)
    {
        // A battle that is being recovered is not sent down the GoContinue path.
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
        // Deferred so that AddFriend can run it after its own step, or it runs right away.
        Action action = delegate
        {
            QuitBattle();
            
            if (indexClosePopup == 0)
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(AdventureDungeonViewModel), Schedule = true});
            }else if (indexClosePopup == 1)
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(GachaViewModel), Schedule = true});

            }else
            {
                Publish(new OpenScreenCommand(){ContentType = typeof(HeroMenuViewModel), Schedule = true});

            }
        };
        // The friend step is offered only on the back route.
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

    public override void HandleBackExecuted(HandleBackCommand command)
    {
        base.HandleBackExecuted(command);
        // The route must be set before ClosePopup so that GoContinueExecuted finds it.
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
