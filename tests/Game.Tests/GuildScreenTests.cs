/*
 * Each test makes its own SocialSupport with the answers for its case before calling Open. Open
 * logs in and puts the user, gold and guild settings, loads a kernel with GuildSubSystemLoader,
 * and runs OpenGuildScreenAction. Open catches the screen command from the event aggregator and
 * hands it a view model made here. The status the screen takes comes from the GUILD_GET_USER_GUILD
 * answer. ConfirmYes calls the Yes callback of the confirm that an action raises at once.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The guild screen as OpenGuildScreenAction opens it, by the user's guild on the server stand-in:
    // with none, the search list and the creation (a refused name's message, then a guild made, the
    // player its master); as a member, resigning as sub-leader, the castle rush link and leaving.
    [Collection("Engine")]
    public class GuildScreenTests : IDisposable
    {
        /// <summary>
        /// Guild 5 is owned by user 7.
        /// </summary>
        private const string Guild = "{\"_id\":5,\"icon\":11,\"name\":\"Dawn Riders\",\"ownerName\":\"Aria\",\"ownerId\":7,\"level\":1,\"point\":50}";
        /// <summary>
        /// Member b is userId 1, the player, with subMaster set, so the player is its sub-leader.
        /// </summary>
        private const string Members = "[{\"_id\":\"a\",\"userId\":7,\"nickname\":\"Aria\"},{\"_id\":\"b\",\"userId\":1,\"nickname\":\"Player\",\"subMaster\":true}]";
        /// <summary>
        /// Set by each test before Open. Dispose expects it to be set.
        /// </summary>
        private SocialSupport _support;

        public void Dispose()
        {
            _support.Dispose();
        }

        private GuildScreenViewModel Open()
        {
            _support.Login();
            SocialSupport.AddSimpleLayer();
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}},\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000}}}");
            // Icons 11 and 12 are the ones a new guild may use.
            SocialSupport.PutMaster("{\"type\":\"MasterSettingGuild\",\"data\":{\"id\":1,\"MaxMember\":30,\"Icons\":[11,12],\"CreatePrice\":500}}");
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<GuildSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            OpenScreenCommand opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
            {
                new OpenGuildScreenAction().Execute();
                TestSupport.RunUntil(() => opened != null);
            }
            // The action opens the guild screen.
            Assert.Equal(typeof(GuildScreenViewModel), opened.ContentType);
            var screen = MVVMKernelExtensions.CreateViewModel<GuildScreenViewModel>();
            // No layer manager builds the screen, so the view model made here is given to the
            // command's OnCreatedViewModel.
            opened.OnCreatedViewModel(screen);
            return screen;
        }

        private static void ConfirmYes(Action action)
        {
            OpenConfirmPopupCommand confirm = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenConfirmPopupCommand>().Subscribe(c => confirm = c))
                action();
            Assert.NotNull(confirm);
            confirm.CallbackYes();
        }

        [Fact]
        public void WithNoGuildTheNameCheckIsRefusedAndACreatedGuildMakesThePlayerItsMaster()
        {
            // An empty GUILD_GET_USER_GUILD answer leaves the player with no guild.
            // GUILD_CHECK_NAME answers with status 1102, whose message comes from ApiTranslator.
            _support = new SocialSupport(("GUILD_GET_USER_GUILD", "{}"), ("GUILD_SEARCH", "{\"guildInfo\":[" + Guild + "]}"),
                ("GUILD_CHECK_NAME", "{\"status\":1102}"),
                ("GUILD_CREATE", "{\"guild\":{\"_id\":6,\"icon\":12,\"name\":\"Mail Knights\",\"ownerName\":\"Player\",\"ownerId\":1,\"level\":1},\"members\":[{\"_id\":\"b\",\"userId\":1,\"nickname\":\"Player\"}]}"));
            var screen = Open();
            Assert.Equal(GuildScreenStatus.None, screen.GuildScreenStatus);
            var view = (GuildScreenView)new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("GuildScreen"), screen);
            var found = view.transform.Find("Contents/Search/ListSearch/Content");
            // Waits for the search list's one row, the guild from GUILD_SEARCH.
            TestSupport.RunUntil(() => found.childCount == 1);
            Assert.Equal("Dawn Riders", found.GetChild(0).Find("GuildName").GetComponent<UnityEngine.UI.Text>().text);

            screen.CreateGuildName = "Mail Knights";
            screen.ExecuteCheckGuildName();
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            Assert.Equal(ApiTranslator.TranslateStatus(1102), SocialSupport.Message());
            SocialSupport.CloseMessage();

            // With no icon chosen, creation is refused with a message before any confirm.
            view.CreateGuild();
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            Assert.Equal(Localize.Get("NO_SELECT_GUILD_ICON"), SocialSupport.Message());
            SocialSupport.CloseMessage();

            // Icon 12 is one of the settings' Icons.
            screen.CreateGuildIcon = 12;
            screen.CreateGuildAbout = "Knights of the mail";
            ConfirmYes(view.CreateGuild);
            // Creation shows a message, which is closed before the checks.
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            SocialSupport.CloseMessage();
            Assert.Equal(GuildScreenStatus.Master, screen.GuildScreenStatus);
            Assert.Equal("Mail Knights", screen.GuildInfo.Name);
            Assert.True(Service<GuildService>.Instance.IsMaster());
        }

        [Fact]
        public void ASubLeaderResignsReachesCastleRushAndLeavesTheGuild()
        {
            // The player's guild comes with its members, so the screen opens as a Member.
            _support = new SocialSupport(("GUILD_GET_USER_GUILD", "{\"guild\":" + Guild + ",\"members\":" + Members + "}"), ("GUILD_LEAVE", "{}"),
                ("CASTLE_RUSH_GET_INFO", "{}"), ("GUILD_RESIGN_SUB_MASTER", "{}"));
            var screen = Open();
            Assert.Equal(GuildScreenStatus.Member, screen.GuildScreenStatus);
            Assert.Equal("Dawn Riders", screen.GuildInfo.Name);
            // MemberInfo is the player's own member row.
            Assert.Equal(1, screen.MemberInfo.UserId);
            Assert.True(Service<GuildService>.Instance.IsSubMaster());

            ConfirmYes(screen.ExecuteResignSubLeader);
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            Assert.Equal(Localize.Get("GUILD_RESIGN_SUB_MASTER_SUCCESS"), SocialSupport.Message());
            SocialSupport.CloseMessage();

            var popups = new List<OpenPopupCommand>();
            // Collects every popup opened, so the castle rush top popup can be found among them.
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => popups.Add(c)))
            {
                screen.ExecuteOpenCastleRush();
                TestSupport.RunUntil(() => popups.Exists(c => c.ContentType == typeof(CastleRushTopPopupViewModel)));
            }

            ConfirmYes(screen.ExecuteLeaveGuild);
            TestSupport.RunUntil(() => SocialSupport.Message() != null);
            // After leaving, the service no longer counts the player as in a guild.
            Assert.False(Service<GuildService>.Instance.IsInGuild());
        }
    }
}
