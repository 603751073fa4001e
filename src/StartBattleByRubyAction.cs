/*
 * Starts a castle rush battle, charging ruby once the free plays are used up. OnExecute picks one
 * path. A running castle rush tutorial starts for free, and a closed play window fails. JoinedTime
 * below the daily maximum also starts for free. Otherwise a ruby popup asks first, and on Yes the
 * ruby is deducted locally before the battle starts. RequestStartBattle sends
 * CastleRushPlayRequest outside the tutorial, then shows the castle rush top popup, whose move-out
 * completion calls the success callback.
 */
using System;
using UnityEngine;
using uFrame.Kernel;

public class StartBattleByRubyAction : UserAction
{
    public MasterBattleType MasterBattleType { get; set; }
    public SummonFriendType SummonFriendType { get; set; }
    public long UserId { get; set; }
    public Action<StartDungeonResponse> OnCompleteCallback { get; set; }
    public Action OnErrorHelper { get; set; }

    protected override void OnExecute()
    {
        bool isRunningTutorial = Service<TutorialService>.Instance.IsRunningCastleRush();

        // チュートリアルで使うプレイヤーは常時無料
        if (isRunningTutorial)
        {
            // The tutorial check comes before the time check, so the tutorial battle starts even
            // outside castle rush hours.
            RequestStartBattle(OnSuccess);
            return;
        }

        // 出撃できる時間ではないのでダメ
        if (Service<CastleRushService>.Instance.IsEndCastleRushTime())
        {
            OnError(Localize.Get("CASTLE_RUSH_OUT_OF_TIME"));
            return;
        }

        // 無料出撃
        var castleRushInfo = Service<CastleRushService>.Instance.CastleRushInfo;
        // With a daily maximum of 3, JoinedTime values 0 to 2 play for free and 3 goes to the ruby
        // path.
        if (castleRushInfo.JoinedTime < Service<CastleRushService>.Instance.GetMaxPlayPerDay())
        {
            RequestStartBattle(OnSuccess);
            return;
        }

        // 有料出撃
        var rubyRequire = Service<CastleRushService>.Instance.GetPlayMoreRubyPrice();

        // IsStartingBattle is reset before the popup, because the battle starts only if the player
        // accepts.
        BattleManager.Instance.IsStartingBattle = false;
        ConfirmUseRuby(rubyRequire, () =>
        {
            var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
            // Ruby is checked only after the player accepts, and it is deducted locally before the
            // play request is sent.
            if (userMoney.Ruby >= rubyRequire)
            {
                Service<UserInfoService>.Instance.DecreaseRuby(rubyRequire, "Buy More Rush Turn", null);
                RequestStartBattle(OnSuccess);
            }
            else
            {
                // With too little ruby the action fails through OnErrorAction, and a follow-up
                // confirmation can unlock and open the shop's ruby tab.
                OnErrorAction();
                Confirm(Localize.Get("NotEnoughRubyMessage"), () =>
                {
                    Unlock();
                    Service<ShopService>.Instance.GoToShopTab(ShopTabType.Ruby);
                });
            }
        });
    }

    private void RequestStartBattle(Action onSuccess)
    {
        // During the castle rush tutorial no play request is sent; only the top popup is shown.
        if (Service<TutorialService>.Instance.IsRunningCastleRush())
        {
            OpenCastleRushTop(onSuccess);
        }
        else
        {
            var request = new CastleRushPlayRequest()
            {
                LeaderDataRequest =
                {
                    UserId = UserId,
                    SummonFriendType = SummonFriendType,
                    BattleType = MasterBattleType
                }
            };
            // OnCompleteCallback, when set, receives the StartDungeonResponse before the popup
            // opens.
            request.Request<StartDungeonResponse>(response =>
            {
                if (OnCompleteCallback != null)
                {
                    OnCompleteCallback(response);
                }
                OpenCastleRushTop(onSuccess);
            },
            e =>
            {
                // OnErrorHelper runs only for the HERO_SUMMONED_IN_LAST_24_HOURS status; every
                // error then goes to OnErrorAction.
                if (e == global::com.lanbeto.aya2.flatbuffers.common.StatusCode.HERO_SUMMONED_IN_LAST_24_HOURS && OnErrorHelper != null)
                {
                    OnErrorHelper();
                }
                OnErrorAction();
            });
        }
    }

    private void OpenCastleRushTop(Action onSuccess)
    {
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(CastleRushTopPopupViewModel),
            AfterShow = vm =>
            {
                var castleRushTopVm = (CastleRushTopPopupViewModel)vm;
                // This runs the move-out animation, unlike the move-in used by
                // OpenCastleRushAction. The caller's success callback is attached as
                // MoveOutSuccess only after ExecuteMoveOut is called.
                castleRushTopVm.ExecuteMoveOut();

                castleRushTopVm.MoveOutSuccess = onSuccess;
            },
            AllowBack = false
        });
    }

    private void ConfirmUseRuby(int ruby, Action onYes)
    {
        // Unlock runs before the popup is published, and Lock runs again only when Yes is pressed,
        // just before onYes.
        Unlock();
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PopupRequestMoneyViewModel),
            AfterShow = vm =>
            {
                var popupReqMoneyVm = vm as PopupRequestMoneyViewModel;
                if (popupReqMoneyVm != null)
                {
                    popupReqMoneyVm.Title = Localize.Get("CastleRushBuyTurnTitle");
                    popupReqMoneyVm.Message = string.Format(Localize.Get("CastleRushBuyTurnMessage"), ruby);
                    popupReqMoneyVm.TextNo = Localize.Get("NO_BUTTON");
                    popupReqMoneyVm.TextYes = Localize.Get("RaidBuyMoreTurn_ConfirmYes");
                    popupReqMoneyVm.Currency = CurrencyType.Ruby;
                    popupReqMoneyVm.Number = ruby;
                    // Pressing No fails the action through OnErrorAction.
                    popupReqMoneyVm.CallbackNo = OnErrorAction;
                    popupReqMoneyVm.CallbackYes = () =>
                    {
                        Lock();
                        onYes();
                    };
                }
            }
        });
    }
}
