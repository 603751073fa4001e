extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // What several tests share: running frames until something holds, and the in-process server
    // stand-in on a free port.
    internal static class TestSupport
    {
        /// <summary>Runs frames, a little real time apart so that answers from other threads can land, until done holds (at most 300 frames).</summary>
        public static void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                EngineLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(done());
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The server stand-in, started on that port with its test data and users under dir. Its
        /// client starts as a fresh install: the user records an earlier test left in the data
        /// service's memory (user models have no table, so a new data folder keeps them) are dropped.
        /// </summary>
        public static Microsoft.AspNetCore.Builder.WebApplication StartServer(int port, string dir)
        {
            foreach (var type in typeof(UserModel).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(UserModel))))
                DataService<long, UserData>.Instance.SyncIds(type.Name, new HashSet<long>());
            var app = server::GameServer.Stand.Build(port, Path.Combine(dir, "bodies"), Path.Combine(dir, "users"));
            app.StartAsync().Wait();
            return app;
        }
    }
}
