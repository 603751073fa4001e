using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A reply's userContext, read as BaseRequest reads every reply (RequestHelper.ParseJson), is
    // applied to the user data cache that DBManager opened, and the reply sees what changed.
    [Collection("Engine")]
    public class UserContextTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ctx-" + Guid.NewGuid().ToString("N"));

        public UserContextTests()
        {
            EngineLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
        }


        private static T Parse<T>(string userContext) where T : ApiResponse, new()
        {
            T answer = null;
            RequestHelper.ParseJson<T>("{\"status\":200,\"message\":\"\",\"userContext\":" + userContext + ",\"body\":{}}", r => answer = r);
            TestSupport.RunUntil(() => answer != null);
            return answer;
        }

        [Fact]
        public void InsertsAndDeletesReachTheCacheAndTheReplySeesItsDecksAndMoneyDelta()
        {
            var data = DataService<long, UserData>.Instance;
            Parse<EmptyApiResponse>("{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":100}},\"UserDeck\":{\"6\":{\"_id\":6}}}}");
            Assert.NotNull(data.Get<UserDeck>(6));

            var reply = Parse<DeckChangeFormationResponse>("{\"insertOrUpdateMap\":{\"UserMoney\":{\"1\":{\"gold\":250}},"
                + "\"UserDeck\":{\"5\":{\"_id\":5,\"userFormationId\":9},\"bad\":{}}},\"deleteMap\":{\"UserDeck\":[6,\"x\",null]}}");

            Assert.Equal(150, reply.UserMoneyDelta.Gold);
            Assert.Equal(0, reply.UserMoneyDelta.FreeRuby);
            Assert.Equal(250, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            var deck = Assert.Single(reply.UserDecks);
            Assert.Same(data.Get<UserDeck>(5), deck);
            Assert.Equal(9, deck.UserFormationId);
            Assert.Null(data.Get<UserDeck>(6));
        }

        [Fact]
        public void ABrokenUserContextEndsInTheErrorCallbackAlone()
        {
            bool success = false, error = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"userContext\":{\"deleteMap\":{\"UserDeck\":5}}}", r => success = true, () => error = true);
            TestSupport.RunUntil(() => error);
            Assert.False(success);
        }
    }
}
