using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using com.lanbeto.aya2.flatbuffers.multi;
using Google.FlatBuffers;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // What the realtime tests share: the server stand-in (its master data naming the event's two
    // panel slots, and the rooms of players not connected, where a test gives them), the user
    // registered on it, the event (its slots with their ultimate, co-op slot and wave with a weak
    // boss), the heroes, their skill and animator, and the multi decks in the data store, and a
    // second player on the battle socket with the game's own messages.
    internal sealed class RealtimeGame : IDisposable
    {
        public const string MasterRows =
            @"{ ""type"": ""MasterBattleMultiEvent"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Dragon of the Deep"", ""Slots"": [ 3001, 3002 ], ""CoopSlot"": { ""CoopSlotId"": 3003, ""PAtk"": 100, ""MAtk"": 100 },
                  ""Modes"": [ { ""DifficultMode"": 0, ""Wave"": 3001 } ], ""Reward"": [] } },
              { ""type"": ""MasterBattleMultiEvent"", ""id"": 3002, ""data"": { ""id"": 3002, ""Name"": ""Golem of the Peak"", ""Slots"": [ 3001, 3002 ], ""Modes"": [], ""Reward"": [] } },
              { ""type"": ""MasterPlayerMultiSlot"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Guard"", ""SkillsActive"": [ 3002 ], ""Animator"": 3001, ""SlotType"": ""Def"" } },
              { ""type"": ""MasterPlayerMultiSlot"", ""id"": 3002, ""data"": { ""id"": 3002, ""Name"": ""Strike"", ""SkillsActive"": [ 3002 ], ""Animator"": 3001, ""SlotType"": ""Atk1"" } },
              { ""type"": ""MasterPlayerMultiSlot"", ""id"": 3003, ""data"": { ""id"": 3003, ""Name"": ""Together"", ""SkillsActive"": [ 3001 ], ""Animator"": 3001, ""SlotType"": ""None"" } },
              { ""type"": ""MasterFormation"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Basic"", ""Type"": ""Basic"", ""FormationAttrs"": [] } },
              { ""type"": ""MasterHero"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Hana"", ""Stats"": [ 3011 ] } },
              { ""type"": ""MasterHeroStat"", ""id"": 3011, ""data"": { ""id"": 3011, ""Name"": ""Hana"", ""Rarity"": 3, ""MaxLevel"": 30, ""Speed"": 100, ""MinHp"": 1200, ""MaxHp"": 3600,
                  ""MinAtk"": 200, ""MaxAtk"": 600, ""MinDef"": 150, ""MaxDef"": 450, ""SkillsActive"": [ 3001 ], ""SkillsPassive"": [], ""Skins"": [], ""Animator"": 3001 } },
              { ""type"": ""MasterSkillActive"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Strike"", ""Cooldown"": 0, ""SkillType"": ""Atk1"", ""MainComponent"": 3001, ""SubComponents"": [] } },
              { ""type"": ""MasterSkillActive"", ""id"": 3002, ""data"": { ""id"": 3002, ""Name"": ""Panel strike"", ""Cooldown"": 0, ""SkillType"": ""Skill1"", ""MainComponent"": 3001, ""SubComponents"": [] } },
              { ""type"": ""MasterSkillComponent"", ""id"": 3001, ""data"": { ""id"": 3001, ""TargetSelectionType"": ""Enemy"", ""SkillNumberTarget"": ""One"", ""TargetConditions"": [], ""Conditions"": [],
                  ""ActionsTrue"": [ { ""ActionId"": 3001, ""Rate"": 100 } ], ""ActionsFalse"": [] } },
              { ""type"": ""MasterSkillAction"", ""id"": 3001, ""data"": { ""id"": 3001, ""SkillActionEnum"": ""Action"", ""SkillActionType"": ""Attack"", ""StatType"": ""PhysicAtk"", ""StatValueType"": ""Percent"", ""StatValue"": 100, ""StateEffects"": [] } },
              { ""type"": ""MasterAnimator"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Striker"", ""AdditionalSpines"": [], ""Animations"": [ 3001, 3002, 3003 ] } },
              { ""type"": ""MasterAnimation"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""attack"", ""Type"": ""Atk1"", ""Duration"": 1.0, ""Events"": [ { ""Time"": 0.5, ""Type"": ""DealDamage"", ""DamagePercent"": 100 } ], ""ProjectileEvents"": [] } },
              { ""type"": ""MasterAnimation"", ""id"": 3002, ""data"": { ""id"": 3002, ""Name"": ""die"", ""Type"": ""Death"", ""Duration"": 1.0, ""Events"": [], ""ProjectileEvents"": [] } },
              { ""type"": ""MasterAnimation"", ""id"": 3003, ""data"": { ""id"": 3003, ""Name"": ""skill1"", ""Type"": ""Skill1"", ""Duration"": 1.0, ""Events"": [ { ""Time"": 0.5, ""Type"": ""DealDamage"", ""DamagePercent"": 100 } ], ""ProjectileEvents"": [] } },
              { ""type"": ""MasterEnemy"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Deep Dragon"", ""Stats"": [ 3001 ] } },
              { ""type"": ""MasterEnemyStat"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Deep Dragon"", ""Rarity"": 3, ""MaxLevel"": 50, ""Speed"": 80, ""MinHp"": 100, ""MaxHp"": 200,
                  ""MinAtk"": 150, ""MaxAtk"": 300, ""MinDef"": 50, ""MaxDef"": 100, ""SkillsActive"": [ 3001 ], ""SkillsPassive"": [], ""Skins"": [], ""Animator"": 3001 } },
              { ""type"": ""MasterWave"", ""id"": 3001, ""data"": { ""id"": 3001, ""Enemies"": [ { ""SlotIndex"": 1, ""EnemyId"": 3001, ""Rarity"": 3, ""Level"": 20, ""IsBoss"": true } ] } },
              { ""type"": ""MasterSettingBattle"", ""id"": 3001, ""data"": { ""id"": 3001, ""GlobalCD"": 1, ""GlobalCDFirst"": 1, ""MultiSkill"": [], ""LeaderSkillByRarity"": [], ""LeaderSkillByLevel"": [] } },
              { ""type"": ""MasterSettingResource"", ""id"": 3001, ""data"": { ""id"": 3001, ""Images"": [], ""Bundles"": [], ""Sounds"": [], ""SoundEffects"": [] } }";

        /// <summary>The second player's deck, as the client sends it when joining a room.</summary>
        public const string GuestDeck = "{\"heroesSlot\":[{\"hero\":{\"masterId\":3001,\"level\":8,\"rarity\":3,\"maxLevel\":30,\"equips\":[],\"_id\":3101},\"slotIndex\":1}],\"userFormation\":{\"masterId\":3001,\"level\":1,\"_id\":3001},\"_id\":3101}";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "realtime-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;
        private readonly ModesGame _data;

        /// <summary>The stand-in with the event's master rows, and realtime/rooms.json where rooms is given.</summary>
        public RealtimeGame(string rooms = null)
        {
            Port = TestSupport.FreePort();
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "realtime"));
            File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", "SYNC_MASTER_DATA.json"), "{ \"masterData\": [ " + MasterRows + " ] }");
            if (rooms != null) File.WriteAllText(Path.Combine(_dir, "bodies", "realtime", "rooms.json"), rooms);
            _app = TestSupport.StartServer(Port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + Port);
            _data = new ModesGame();
            PathHelper.InitPath();
            Login();
            _data.Master(MasterRows);
            _data.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""nickname"": ""Kai"", ""level"": 10 } },
                ""UserHero"": { ""3001"": { ""_id"": 3001, ""masterId"": 3001, ""level"": 10, ""rarity"": 3 } },
                ""UserFormation"": { ""3001"": { ""_id"": 3001, ""masterId"": 3001, ""level"": 1 } },
                ""UserDeck"": { ""3001"": { ""_id"": 3001, ""userFormationId"": 3001, ""userHeroIdList"": [ { ""userHeroId"": 3001, ""masterHeroId"": 3001, ""slotIndex"": 1 } ] },
                                ""3002"": { ""_id"": 3002, ""userFormationId"": 3001, ""userHeroIdList"": [ { ""userHeroId"": 3001, ""masterHeroId"": 3001, ""slotIndex"": 1 } ] } },
                ""UserBattleDeck"": { ""3001"": { ""_id"": 3001, ""type"": 8, ""userDecks"": [ 3001, 3002 ] } } }");
        }

        public int Port { get; private set; }

        public ModesGame Data { get { return _data; } }

        public void Dispose()
        {
            EngineLoop.SceneLoading -= BuildBattle;
            Service<BattleRealtimeClient>.Instance.Block();
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            // The sockets' close handshakes (on pool threads) end while the server is still there to
            // answer them, so none waits out its timeout on a thread a later test needs.
            Thread.Sleep(300);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            _data.Dispose();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        /// <summary>The start's requests: the server setting (which points the battle socket here), then the registration.</summary>
        private static void Login()
        {
            bool started = false, loggedIn = false;
            new StartupRequest().Request<StartupResponse>(r => started = true, e => Assert.Fail("startup " + e));
            RunFor(() => started);
            Service<UserMetaService>.Instance.Login(string.Empty, (nickname, email) => loggedIn = true, e => Assert.Fail("login " + e));
            RunFor(() => loggedIn);
        }

        /// <summary>
        /// Runs frames in real time, as the Player does (the sockets' connect and ping timeouts are in
        /// game time, the server's answers and ticks in real time), until done holds: at most that
        /// many seconds.
        /// </summary>
        public static void RunFor(Func<bool> done, double seconds = 20)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < until)
            {
                EngineLoop.RunFrame();
                Thread.Sleep(TimeSpan.FromSeconds((double)EngineLoop.FrameSeconds));
            }
            Assert.True(done());
        }

        public void Kernel(params Type[] more)
        {
            var loaders = new List<Type> { typeof(LobbySubSystemLoader) };
            loaders.AddRange(more);
            _data.Kernel(loaders.ToArray());
        }

        /// <summary>
        /// The common scene with these loaders, and the battle scene built when the game loads it, as
        /// the Player builds it: the root, the cameras, the parallax layers and the battle type manager
        /// with the realtime battle's prefab.
        /// </summary>
        public LayerManagerViewModel Scenes(params Type[] loaders)
        {
            EngineLoop.SceneLoading += BuildBattle;
            return CommonScene.Build(loaders);
        }

        private static void BuildBattle(string name)
        {
            if (name != "BattleScene") return;
            var root = new GameObject("_BattleScene");
            root.SetActive(false);
            root.AddComponent<BattleScene>();
            var camera = new GameObject("MainCamera");
            camera.transform.SetParent(root.transform, false);
            camera.AddComponent<Camera>();
            camera.AddComponent<Animator>();
            camera.AddComponent<SlowMotion>();
            var cameraWork = camera.AddComponent<CameraWork>();
            cameraWork.RootParent = new GameObject("RootParent");
            cameraWork.RootParent.transform.SetParent(root.transform, false);
            var cameraUI = new GameObject("CameraUI");
            cameraUI.transform.SetParent(root.transform, false);
            cameraUI.tag = "CameraUI";
            cameraUI.AddComponent<Camera>();
            var content = new GameObject("BattleViewContent");
            content.transform.SetParent(root.transform, false);
            content.AddComponent<Assets.Ayakashi2.Scripts.ViewBattle.LayerParallaxManager>().LayerCutIn =
                new GameObject("LayerCutIn").AddComponent<Assets.Ayakashi2.Scripts.ViewBattle.LayerCutIn>();
            var manager = new GameObject("BattleTypeManager").AddComponent<BattleTypeManagerView>();
            manager.transform.SetParent(root.transform, false);
            manager.battleSpecialBossRealtime = Resources.Load<GameObject>("BattleSpecialBossRealtime");
            manager.CameraWork = cameraWork;
            manager.canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            manager.HealthBarOfAllCharacter = manager.Souls = manager.Animations = manager.canvas;
            root.SetActive(true);
        }

        /// <summary>A second player on the battle socket: it sends the game's own messages and keeps what it is sent.</summary>
        public sealed class Player : IDisposable
        {
            private readonly ClientWebSocket _socket = new ClientWebSocket();
            private readonly List<BattleMsg> _received = new List<BattleMsg>();

            public Player(int port)
            {
                _socket.ConnectAsync(new Uri("ws://127.0.0.1:" + port + "/realtime/battle"), CancellationToken.None).Wait();
                new Thread(Receive) { IsBackground = true }.Start();
            }

            public void Send(byte[] message)
            {
                _socket.SendAsync(new ArraySegment<byte>(message), WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
            }

            /// <summary>The first message of that SubCmd it has been sent, after waiting for it a while.</summary>
            public BattleMsg Wait(SubCmd subCmd)
            {
                return Wait(subCmd, m => true);
            }

            /// <summary>The first message of that SubCmd it has been sent that matches, after waiting for it a while.</summary>
            public BattleMsg Wait(SubCmd subCmd, Func<BattleMsg, bool> match)
            {
                for (int i = 0; i < 200; i++)
                {
                    lock (_received)
                    {
                        var found = _received.Find(m => m.SubCmd == subCmd && match(m));
                        if (found.ByteBuffer != null) return found;
                    }
                    Thread.Sleep(10);
                }
                throw new TimeoutException(subCmd.ToString());
            }

            /// <summary>How many messages of that SubCmd it has been sent.</summary>
            public int Count(SubCmd subCmd)
            {
                lock (_received) return _received.Count(m => m.SubCmd == subCmd);
            }

            private void Receive()
            {
                var buffer = new byte[64 * 1024];
                try
                {
                    while (_socket.State == WebSocketState.Open)
                    {
                        var stream = new MemoryStream();
                        WebSocketReceiveResult result;
                        do
                        {
                            result = _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                            stream.Write(buffer, 0, result.Count);
                        } while (!result.EndOfMessage);
                        if (result.MessageType == WebSocketMessageType.Close) break;
                        lock (_received) _received.Add(BattleMsg.GetRootAsBattleMsg(new ByteBuffer(stream.ToArray())));
                    }
                }
                catch (AggregateException)
                {
                }
            }

            public void Dispose()
            {
                _socket.Abort();
                _socket.Dispose();
            }
        }
    }
}
