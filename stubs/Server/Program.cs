// Stand-in of the game server: the console entry. Settings: GAME_SERVER_PORT (default 5080),
// GAME_SERVER_DATA (the folder of the registered users, default <current directory>/.server-data),
// GAME_SERVER_BODIES (a folder whose data files answer in place of the shipped ones of the same name).
using GameServer;

var port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out var p) ? p : 5080;
var dataDir = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
if (string.IsNullOrEmpty(dataDir)) dataDir = Path.Combine(Directory.GetCurrentDirectory(), ".server-data");
var bodyDir = Path.Combine(AppContext.BaseDirectory, "data");

var overlayDir = Environment.GetEnvironmentVariable("GAME_SERVER_BODIES");
if (!string.IsNullOrEmpty(overlayDir)) overlayDir = Path.GetFullPath(overlayDir);

var app = Stand.Build(port, bodyDir, dataDir, overlayDir);
Console.WriteLine($"Server: listening on http://127.0.0.1:{port}, users in {dataDir}, bodies from {bodyDir}");
app.Run();
