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
    // and is marked sent when the stand-in acknowledges it; an empty one sends nothing; the guild
    // channel stays closed without a guild.
    [Collection("Engine")]
    public class ChatBoxTests : IDisposable
    {
        private readonly SocialSupport _support = new SocialSupport(("GLOBAL_CHAT_GET_LAST_MESSAGES",
            "{\"messages\":[{\"_created\":1700000000000,\"userId\":7,\"userName\":\"Aria\",\"content\":\"Hello\"}]}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        [Fact]
        public void TheGlobalChannelLoadsItsMessagesAndAMessageSentIsAcknowledged()
        {
            _support.Login();
            SocialSupport.PutMaster("{\"type\":\"MasterChatChannel\",\"data\":{\"id\":9,\"Name\":\"World\"}}");
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}}}");
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<ChatSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var box = MVVMKernelExtensions.CreateViewModel<ChatBoxViewModel>();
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

            box.ExecuteOpenGuildChannel();
            Assert.Equal(ChannelType.Global, box.CurrentChannel);
            Assert.Equal(ChannelState.Closed, box.Channels.Single(c => c.ChannelType == ChannelType.Guild).ChannelState);
        }
    }
}
