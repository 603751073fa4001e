/*
 * Opens the castle rush feature and, in a second class, claims its reward. OpenCastleRushAction
 * first makes sure the user is in a guild, using the cached GuildId or else fetching the guild
 * status. It then fetches castle rush info, shows the top popup, and opens the castle rush screen
 * after the popup's move-in. ReceiveRewardAction reports success or failure based on the
 * response's HasReward flag.
 */
using UnityEngine;
using uFrame.Kernel;

public class OpenCastleRushAction : UserAction
{
    protected override void OnExecute()
    {
        // A positive GuildId counts as being in a guild, so the guild lookup is skipped and castle
        // rush info is fetched directly.
        long myGuildId = Service<GuildService>.Instance.GuildId;
        //自分のギルドにいたら
        if (myGuildId > 0)
        {
            OpenCastleRush();
        }
        else
        {
            //ギルドにいるかどうか
            var request = new GetUserGuildRequest();

            //API叩く
            CallApi<GetGuildInfoResponse>(request, response =>
            {
                //ギルドの状態取得して判定
                Service<GuildService>.Instance.GetGuildStatus(response, statusInfo =>
                {
                    // While the castle rush tutorial is running, the tutorial status is recorded
                    // as button-clicked first, and the status check runs only in that call's
                    // callback.
                    if(Service<TutorialService>.Instance.IsRunningCastleRush())
                    {
                        Service<TutorialService>.Instance.SetTutorialStatus(TutorialDefine.CastleRush, "CastleRushButtonClicked", () => CheckStatus(statusInfo));
                    }
                    else
                    {
                        CheckStatus(statusInfo);
                    }
                });
            });

        }
    }

    /// <summary>
    /// Fails the action when the fetched status is None; any other status goes on to fetch castle
    /// rush info.
    /// </summary>
    private void CheckStatus(GuildStatusInfo statusInfo)
    {
        //ギルドに入っていない
        if (statusInfo.Status == GuildScreenStatus.None)
        {
            // When a tutorial listener for NotInGuildCastleRush is registered, the action fails
            // with an empty message and that event is raised instead of showing the localized
            // not-in-guild error.
            if (EventNotifier<TutorialEvent>.Instance.ContainEvent("NotInGuildCastleRush"))
            {
                OnError(string.Empty);
                EventNotifier<TutorialEvent>.Instance.Notify("NotInGuildCastleRush");
            }
            else
            {
                OnError(Localize.Get("NOT_IN_GUILD"));
            }
        }
        else
        {
            OpenCastleRush();
        }
    }


    private void OpenCastleRush()
    {
        var request = new GetCastleRushInfoRequest()
        {
            GuildId = Service<GuildService>.Instance.GuildId
        };
        CallApi<GetCastleRushInfoResponse>(request, response =>
        {
            OnSuccess();
            OpenCastleRushTop(response.CastleRushInfo);
        });
    }

    private void OpenCastleRushTop(CastleRushInfo info)
    {
        // Outside a running castle rush tutorial, an unfinished castle rush tutorial is set to
        // start from the castle rush top popup.
        if (!Service<TutorialService>.Instance.IsRunningCastleRush())
        {
            Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.CastleRush, action =>
            {
                var castleRushTutorial = (Tutorial.CastleRushTutorial)action;
                castleRushTutorial.ExecuteFromCastleRushTop = true;
            });
        }

        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(CastleRushTopPopupViewModel),
            AfterShow = vm =>
            {
                var castleRushTopVm = (CastleRushTopPopupViewModel)vm;
                castleRushTopVm.ExecuteMoveIn();

                // The screen opens only after the popup reports that its move-in has finished,
                // using the info captured from the earlier request.
                castleRushTopVm.MoveInSuccess = () =>
                {
                    OpenCastleRush(info);
                };
            },
            AllowBack = false
        });
    }

    private void OpenCastleRush(CastleRushInfo info)
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(CastleRushScreenViewModel),
            BeforeShow = model =>
            {
                var vm = (CastleRushScreenViewModel)model;
                vm.Info = info;
                vm.OnLoadScreen = true;
            },
        });
    }
}

public class ReceiveRewardAction : UserAction
{
    protected override void OnExecute()
    {
        // The global:: qualifier makes CastleRush resolve from the root namespace.
        var request = new global::CastleRush.GetRewardRequest();
        CallApi<global::CastleRush.GetRewardResponse>(request, res =>
        {
            // A completed call with no reward is still reported through OnError with the failure
            // message.
            if (res.HasReward)
            {
                ShowMessage(Localize.Get("RECEIVE_REWARD_SUCCESS"), () =>
                {
                    OnSuccess();
                });
            }
            else
            {
                OnError(Localize.Get("RECEIVE_REWARD_FAIL"));
            }
        });
    }
}
