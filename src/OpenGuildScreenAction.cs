/*
 * Fetches the player's guild from the server and asks GuildService for the screen status. It then
 * opens the guild screen and fills the view model from GuildService and the newbie flag. After the
 * screen is shown, the newbie check runs directly or, if a tutorial listens for "ShowGuildScreen",
 * through that tutorial event after a short delay. A GUILD_DISBANDED error makes GuildService drop
 * the stored guild.
 */
using System;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;

public class OpenGuildScreenAction : UserAction
{
    protected override void OnExecute()
    {
        var request = new GetUserGuildRequest();
        // The response is handed to GuildService before the screen opens, so GuildInfo and the
        // player's member entry are read from the service in OnCreatedViewModel.
        CallApi<GetGuildInfoResponse>(request, response =>
        {
            Service<GuildService>.Instance.GetGuildStatus(response, statusInfo =>
            {
                var status = statusInfo.Status;
                if (status == GuildScreenStatus.None)
                {
                    OpenGuild(status, response.Newbie);
                    return;
                }

                OpenGuild(status, response.Newbie);
            });
        }, error =>
        {
            if (error == StatusCode.GUILD_DISBANDED)
            {
                // Passes null as the argument to RemoveGuild. This runs in addition to the usual
                // status-error handling in the base class.
                Service<GuildService>.Instance.RemoveGuild(null);
            }
        });
    }

    private void OpenGuild(GuildScreenStatus status, bool isNewbie)
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand
        {
            ContentType = typeof(GuildScreenViewModel),
            OnCreatedViewModel = model =>
            {
                var vm = (GuildScreenViewModel) model;
                vm.GuildScreenStatus = status;
                // Reads service state at view-model creation time, not from the response directly.
                vm.GuildInfo = Service<GuildService>.Instance.GuildInfo;
                vm.MemberInfo = Service<GuildService>.Instance.GetMineMember();
                vm.IsNewbie = isNewbie;
                vm.SearchGuildName = string.Empty;
            },
            AfterShow = model =>
            {
                var layer = (GuildScreenViewModel) model;

                Action checkNewbie = () =>
                {
                    if (isNewbie)
                    {
                        layer.ExecuteCheckShowGuildNewbie();
                    }
                };

                // With a tutorial listener present, the newbie check is passed as the
                // notification's callback, so it runs when the tutorial decides and not right
                // away.
                if (EventNotifier<TutorialEvent>.Instance.ContainEvent("ShowGuildScreen"))
                {
                    Runner.Delay(0.1f, () =>
                    {
                        // ShowGuildScreen 이벤트 알림을 통해 가이드 진행
                        EventNotifier<TutorialEvent>.Instance.Notify("ShowGuildScreen", checkNewbie);
                    });
                }
                else
                {
                    checkNewbie();
                }
            }
        });
        // Completes the action right after the open command is published, without waiting for
        // AfterShow.
        OnSuccess();
    }
}
