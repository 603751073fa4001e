using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The chat box through ChatSubSystemLoader: opened, it joins the global channel of the master
    // data on the chat socket and loads its last messages; a message typed and sent shows at once
    // and is marked sent when the stand-in acknowledges it; an empty one sends nothing. The guild tab
    // asks the guild service for the user's guild (GUILD_GET_USER_GUILD) and joins its channel; it
    // stays closed when the answer has no guild.
    [Collection("Engine")]
    public class ChatBoxTests : IDisposable
    {
        private readonly SocialSupport _support = new SocialSupport(("GLOBAL_CHAT_GET_LAST_MESSAGES",
            "{\"messages\":[{\"_created\":1700000000000,\"userId\":7,\"userName\":\"Aria\",\"content\":\"Hello\"}]}"),
            ("GUILD_GET_USER_GUILD", "{\"guild\":{\"_id\":5,\"name\":\"Owls\",\"ownerId\":7},\"members\":[]}"),
            ("GUILD_CHAT_GET_LAST_MESSAGES", "{\"messages\":[{\"_created\":1700000000000,\"userId\":7,\"userName\":\"Aria\",\"content\":\"Owls, gather\"}]}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        /// <summary>The chat box as its banner opens it: the global channel of the master data joined, the guild service not asked yet.</summary>
        private ChatBoxViewModel Open()
        {
            _support.Login();
            SocialSupport.PutMaster("{\"type\":\"MasterChatChannel\",\"data\":{\"id\":9,\"Name\":\"World\"}}");
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}}}");
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<ChatSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            return MVVMKernelExtensions.CreateViewModel<ChatBoxViewModel>();
        }

        [Fact]
        public void TheGlobalChannelLoadsItsMessagesAndAMessageSentIsAcknowledged()
        {
            var box = Open();
            var global = box.Channels.Single(c => c.ChannelType == ChannelType.Global);
            TestSupport.RunUntil(() => global.Messages.Count == 1);
            Assert.Equal(9, global.ChannelId);
            Assert.Equal(ChannelState.Ready, global.ChannelState);
            Assert.Equal("Aria", global.Messages[0].Nickname);

            global.ExecuteSendMessage();
            Assert.Single(global.Messages);
            global.InputMsg = "Hi all";
            global.ExecuteSendMessage();
            var sent = global.Messages.Last();
            Assert.Equal("Hi all", sent.Message);
            TestSupport.RunUntil(() => sent.Status == ChatMsgState.Sent);
        }

        [Fact]
        public void TheGuildTabFindsTheUsersGuildAndJoinsItsChannel()
        {
            var box = Open();
            var guild = box.Channels.Single(c => c.ChannelType == ChannelType.Guild);
            Assert.Equal(0, guild.ChannelId);

            box.ExecuteOpenGuildChannel();
            TestSupport.RunUntil(() => guild.Messages.Count == 1);
            Assert.Equal(ChannelType.Guild, box.CurrentChannel);
            Assert.Equal(5, guild.ChannelId);
            Assert.Equal(ChannelState.Ready, guild.ChannelState);
            Assert.Equal("Owls, gather", guild.Messages[0].Message);
        }

        [Fact]
        public void AUserNoLongerInHisGuildStaysOnTheGlobalChannel()
        {
            var box = Open();
            bool known = false;
            Service<GuildService>.Instance.GetUserGuildStatus(status => known = true);
            TestSupport.RunUntil(() => known);
            _support.Answer("GUILD_GET_USER_GUILD", "{}");

            box.ExecuteOpenGuildChannel();
            TestSupport.RunUntil(() => !Service<GuildService>.Instance.IsInGuild());
            Assert.Equal(ChannelType.Global, box.CurrentChannel);
            Assert.Equal(ChannelState.Closed, box.Channels.Single(c => c.ChannelType == ChannelType.Guild).ChannelState);
        }
    }
}
