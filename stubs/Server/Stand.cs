// Stand-in of the game server: HTTP for the game's API paths and the realtime WebSockets, on
// 127.0.0.1 and one port.
using System.Net;

namespace GameServer;

public static class Stand
{
    public static WebApplication Build(int port, string bodyDir, string dataDir, string overlayDir = null)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        var app = builder.Build();
        var answers = new Answers(port, bodyDir, new Users(dataDir), overlayDir);
        var realtime = new Realtime(answers, app.Lifetime.ApplicationStopping);
        var battle = new Battle(answers, app.Lifetime.ApplicationStopping);

        app.UseWebSockets();
        app.Map("/realtime/api", ctx => realtime.Serve(ctx, true));
        app.Map("/realtime/battle", battle.Serve);

        // The resource files the master resources name: .../resource/<path> is data/resource/<path>.
        app.MapGet("/{**path}", (string path) =>
        {
            var at = path.IndexOf("resource/", StringComparison.Ordinal);
            var file = at < 0 ? null : Path.Combine(bodyDir, "resource", path.Substring(at + "resource/".Length));
            var found = file != null && File.Exists(file);
            Console.WriteLine($"Server: GET {path} -> {(found ? 200 : 404)}");
            return found ? Results.Bytes(File.ReadAllBytes(file)) : Results.NotFound();
        });
        app.MapPost("/{**path}", async (HttpContext ctx, string path) =>
        {
            using var reader = new StreamReader(ctx.Request.Body);
            var json = answers.Answer(path, Answers.Param(await reader.ReadToEndAsync()));
            ctx.Response.ContentType = "application/json";
            await ctx.Response.WriteAsync(json);
        });
        return app;
    }
}
