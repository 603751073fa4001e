// Stand-in of the game server: the answer to one call of the game, over HTTP (by its path) or the
// realtime socket (by its SubCmd), in the envelope that ApiResponse.ParseJson reads.
using System.Text.Json.Nodes;

namespace GameServer;

public sealed class Answers(int port, string bodyDir, Users users, string overlayDir = null)
{
    public Users Users => users;

    /// <summary>
    /// The envelope for a call. name is an HTTP path ("api/user/login") or "subcmd/" and a SubCmd's
    /// name; the body is data/&lt;name&gt;.json where a tester wrote one (data/&lt;name&gt;.user&lt;id&gt;.json
    /// for the user of that id, where there is one), else {}, with what the stand-in itself answers
    /// added where the file does not set it; the file's userContext, if it has one, is the envelope's,
    /// and so is its status.
    /// </summary>
    public string Answer(string name, JsonObject param, long userId = 0)
    {
        var status = 200;
        var body = ReadBody(name, userId);
        // A file's userContext (the user's records the call changes) goes in the envelope, not the body.
        var context = body["userContext"] as JsonObject ?? new JsonObject { ["insertOrUpdateMap"] = new JsonObject(), ["deleteMap"] = new JsonObject() };
        body.Remove("userContext");
        // A file's status (an error the call is answered with, e.g. 426) goes in the envelope too.
        if (body["status"] is JsonValue answered && answered.TryGetValue(out int fileStatus)) status = fileStatus;
        body.Remove("status");
        switch (name)
        {
            case "api/user/register":
            case "subcmd/USER_REGISTER":
                var created = users.Register();
                Add(body, new JsonObject
                {
                    ["userId"] = created.UserId, ["uniqueId"] = created.UniqueId, ["token"] = created.Token,
                    ["loginMethods"] = new JsonArray(), ["nickname"] = "", ["email"] = ""
                });
                break;
            case "api/user/login":
            case "subcmd/USER_LOGIN":
                var user = users.Login(Long(param, "userId"), (string)param["uniqueId"]);
                if (user == null)
                    status = 410;
                else
                    Add(body, new JsonObject { ["userId"] = user.UserId, ["token"] = user.Token, ["loginMethods"] = new JsonArray() });
                break;
            case "api/system/checkstartup":
                Add(body, new JsonObject { ["currentTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["timezone"] = 0 });
                Add(body, new JsonObject { ["serverSetting"] = ServerSetting() });
                break;
            case "api/system/getsetting":
                Add(body, new JsonObject { ["serverSetting"] = ServerSetting() });
                break;
            case "subcmd/SYNC_GET_ALL_USER_DATA":
                // Each model asked for: the records a tester wrote in the file's userData, else none.
                if (body["userData"] is not JsonObject data) body["userData"] = data = new JsonObject();
                foreach (var model in param["userData"] as JsonArray ?? new JsonArray())
                    if (model != null && !data.ContainsKey((string)model)) data[(string)model] = new JsonArray();
                break;
            case "subcmd/SYNC_MASTER_DATA":
                // The master data a tester wrote (masterData), else none: all of it in one last page.
                var rows = body["masterData"] as JsonArray ?? new JsonArray();
                body.Remove("masterData");
                Add(body, new JsonObject
                {
                    ["masterData"] = rows, ["segmentKey"] = Long(param, "segmentKey"), ["endOfData"] = true,
                    ["dataTotal"] = rows.Count, ["pageSize"] = rows.Count, ["remainDataTotal"] = 0
                });
                break;
            case "subcmd/SYNC_RESOURCE":
                // The resources a tester wrote, else none: all of them in one last page.
                var resources = body["resources"] as JsonArray ?? new JsonArray();
                body.Remove("resources");
                Add(body, new JsonObject
                {
                    ["resources"] = resources, ["segmentKey"] = Long(param, "segmentKey"), ["endOfData"] = true,
                    ["resourceTotal"] = resources.Count, ["pageSize"] = resources.Count, ["remainResourceTotal"] = 0
                });
                break;
            case "api/system/time":
            case "subcmd/SYNC_TIME":
                Add(body, new JsonObject { ["time"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), ["timeZone"] = 0 });
                break;
        }
        Console.WriteLine($"Server: {name} -> {status}");
        return new JsonObject
        {
            ["status"] = status,
            ["message"] = status == 410 ? "unknown user" : "",
            ["userContext"] = context,
            ["body"] = status == 200 ? body : new JsonObject()
        }.ToJsonString();
    }

    /// <summary>The connect sections point the realtime sockets at this stand-in.</summary>
    private JsonObject ServerSetting()
    {
        JsonObject Connect(string path) => new()
        {
            ["Address"] = $"ws://127.0.0.1:{port}/realtime/{path}",
            ["ReconnectType"] = 2, ["ReconnectNumber"] = 5, ["ReconnectTime"] = 5, ["PingTime"] = 5
        };
        return new JsonObject { ["apiSettingConnect"] = Connect("api"), ["battleSettingConnect"] = Connect("battle") };
    }

    /// <summary>The data file of that name, as a call's body is read.</summary>
    public JsonObject Body(string name) => ReadBody(name, 0);

    /// <summary>The overlay folder's file of that name where it has one, else the shipped one; the user's own file first.</summary>
    private JsonObject ReadBody(string name, long user)
    {
        var names = user > 0 ? new[] { name + ".user" + user + ".json", name + ".json" } : new[] { name + ".json" };
        var file = names.SelectMany(n => new[] { string.IsNullOrEmpty(overlayDir) ? null : Path.Combine(overlayDir, n), Path.Combine(bodyDir, n) })
            .FirstOrDefault(f => f != null && File.Exists(f));
        if (file == null) return new JsonObject();
        try
        {
            // "$now" in a data file stands for the time of the answer (Unix milliseconds), as the
            // stand-in gives in its time answers.
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            return JsonNode.Parse(File.ReadAllText(file).Replace("\"$now\"", now)).AsObject();
        }
        catch (Exception e)
        {
            Console.WriteLine($"Server: {file} is no JSON object ({e.Message}); the body is empty");
            return new JsonObject();
        }
    }

    private static void Add(JsonObject body, JsonObject answer)
    {
        foreach (var (key, value) in answer.ToList())
        {
            answer.Remove(key);
            body.TryAdd(key, value);
        }
    }

    private static long Long(JsonObject param, string key) =>
        param[key] is JsonValue v && (v.TryGetValue(out long l) || long.TryParse(v.ToString(), out l)) ? l : 0;

    public static JsonObject Param(string json)
    {
        try
        {
            return JsonNode.Parse(json) as JsonObject ?? new JsonObject();
        }
        catch (Exception)
        {
            return new JsonObject();
        }
    }
}
