/*
 * Drives the castle rush main screen: starting battles, changing next week's difficulty, reloading
 * info from the server, claiming rewards, and opening the rank info, guild, shop exchange and
 * point exchange screens. Initialization also hooks the shared CastleRushEvent notifier so an
 * "UpdateDifficulty" event runs the screen's ChangeDifficulty command. Most actions read
 * viewModel.Info, which ReloadInfo replaces with the server's castle rush info. The seven knight
 * point popup keeps a reference to this screen view model so it can reload it after an exchange.
 */
using com.lanbeto.aya2.flatbuffers.common;
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

public class CastleRushScreenController : CastleRushScreenControllerBase
{
    public override void InitializeCastleRushScreen(CastleRushScreenViewModel viewModel)
    {
        base.InitializeCastleRushScreen(viewModel);

        // Clearing before Listen keeps listeners from an earlier initialization from running
        // alongside the new one.
        EventNotifier<CastleRushEvent>.Instance.Clear();
        EventNotifier<CastleRushEvent>.Instance.Listen<CastleRushDifficulty>("UpdateDifficulty", viewModel.ExecuteChangeDifficulty);
    }

    public override void OpenRankInfo(CastleRushScreenViewModel viewModel)
    {
        base.OpenRankInfo(viewModel);

        uFrameKernel.Instance.Publish(new OpenPopupCommand { ContentType = typeof(CastleRushRankInfoPopupViewModel) });
    }

    public override void OpenGuild(CastleRushScreenViewModel viewModel)
    {
        base.OpenGuild(viewModel);

        OpenGuildScreenAction action = new OpenGuildScreenAction();
        action.Execute();
    }

    public override void OpenExchange(CastleRushScreenViewModel viewModel)
    {
        base.OpenExchange(viewModel);

        Service<ShopService>.Instance.GoToShopTab(ShopTabType.CastleRushPoint);
    }

    public override void OpenSevenKnightPoint(CastleRushScreenViewModel viewModel)
    {
        base.OpenSevenKnightPoint(viewModel);

        uFrameKernel.Instance.Publish(new OpenPopupCommand
        {
            ContentType = typeof(SevenKnightPointPopupViewModel),
            OnCreatedViewModel = model =>
            {
                var vm = (SevenKnightPointPopupViewModel)model;
                // The popup holds this screen view model so that its Exchange can call
                // ExecuteReloadInfo afterwards.
                vm.CastleRushScreen = viewModel;
            },
        });
    }

    public override void StartBattle(CastleRushScreenViewModel viewModel)
    {
        base.StartBattle(viewModel);

        // While the castle rush tutorial runs, the tutorial stage takes precedence and the
        // end-time check is skipped; with no tutorial stage it falls back to Info's difficulty, or
        // to Easy when Info is null.
        var tutorialCastleRush = Service<TutorialService>.Instance.IsRunningCastleRush();

        if (tutorialCastleRush)
        {
            var easyStage = Service<TutorialService>.Instance.GetTutorialCastleRush();

            if (easyStage != null)
            {
                Service<CastleRushService>.Instance.StartBattle(easyStage);
            }
            else
            {
                if (viewModel.Info != null)
                {
                    this.StartBattle(viewModel.Info.Difficulty);
                }
                else
                {
                    StartBattle(CastleRushDifficulty.Easy);
                }
            }
        }
        else
        {
            // Check end time move to next week.
            if (!Service<CastleRushService>.Instance.IsEndCastleRushTime())
            {
                if (viewModel.Info != null)
                {
                    this.StartBattle(viewModel.Info.Difficulty);
                }
                else
                {
                    StartBattle(CastleRushDifficulty.Easy);
                }
            }
            else
            {
                // Past the end time no battle starts; only a localized out-of-time message is
                // shown.
                Service<GuildService>.Instance.ShowMessage(Localize.Get("CASTLE_RUSH_OUT_OF_TIME"), null);
            }
        }
    }

    /// <summary>
    /// Difficulties other than Easy and Normal match no case, so nothing starts.
    /// </summary>
    private void StartBattle(CastleRushDifficulty difficulty)
    {
        switch (difficulty)
        {
            case CastleRushDifficulty.Easy:
                Service<CastleRushService>.Instance.StartBattleEasy();
                break;

            case CastleRushDifficulty.Normal:
                Service<CastleRushService>.Instance.StartBattleNormal();
                break;
        }
    }

    public override void ReceiveReward(CastleRushScreenViewModel viewModel)
    {
        base.ReceiveReward(viewModel);

        var action = new ReceiveRewardAction();

        // HasReward is cleared only in the callback that ReceiveRewardAction invokes, not before
        // the action runs.
        action.Execute(() =>
        {
            viewModel.HasReward = false;
        });
    }

    public override void ChangeDifficulty(CastleRushScreenViewModel viewModel, CastleRushDifficulty difficulty)
    {
        base.ChangeDifficulty(viewModel, difficulty);

        // Info must be non-null here. Choosing the difficulty already set for next week sends no
        // request.
        if (viewModel.Info.NextWeekDifficulty == difficulty)
        {
            return;
        }

        var request = new ChangeDifficultyRequest { Difficulty = difficulty };

        request.Request<ChangeDifficultyResponse>(response =>
        {
            // Either way a popup shows the outcome; its action commits the new difficulty only
            // when the response reports success.
            var content = response.Success ? Localize.Get("CASTLE_RUSH_CHANGE_DIFFICULTY_SUCCESS") : Localize.Get("CastleRushCannotChangeDifficulty");

            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = content,
                Action = () =>
                {
                    if (response.Success)
                    {
                        viewModel.Info.NextWeekDifficulty = difficulty;
                    }

                    // Info is reassigned to itself in both outcomes, after any change to
                    // NextWeekDifficulty.
                    viewModel.Info = viewModel.Info;
                },
            });
        });
    }

    public override void ReloadInfo(CastleRushScreenViewModel viewModel)
    {
        base.ReloadInfo(viewModel);

        var initRequest = new GetCastleRushInfoRequest();
        // The request is scoped to the current guild id from GuildService; the response's
        // CastleRushInfo replaces Info wholesale.
        initRequest.GuildId = Service<GuildService>.Instance.GuildId;

        initRequest.Request<GetCastleRushInfoResponse>(response =>
        {
            viewModel.Info = response.CastleRushInfo;
        });
    }
}
