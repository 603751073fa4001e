// Stand-in of the game server: the registered users, kept in <data folder>/users.json so that a
// later run of the game logs in with the ids it saved.
using System.Text.Json;

namespace GameServer;

public sealed class User
{
    public long UserId { get; set; }
    public string UniqueId { get; set; }
    public string Token { get; set; }
}

public sealed class Users
{
    private readonly string _file;
    private readonly List<User> _list;

    public Users(string dataDir)
    {
        Directory.CreateDirectory(dataDir);
        _file = Path.Combine(dataDir, "users.json");
        _list = File.Exists(_file) ? JsonSerializer.Deserialize<List<User>>(File.ReadAllText(_file)) : new List<User>();
    }

    public User Register()
    {
        lock (_list)
        {
            var user = new User
            {
                UserId = _list.Count == 0 ? 1 : _list.Max(u => u.UserId) + 1,
                UniqueId = Guid.NewGuid().ToString("N"),
                Token = Guid.NewGuid().ToString("N")
            };
            _list.Add(user);
            Save();
            return user;
        }
    }

    /// <summary>A new token for a user registered here, null for any other.</summary>
    public User Login(long userId, string uniqueId)
    {
        lock (_list)
        {
            var user = _list.FirstOrDefault(u => u.UserId == userId && u.UniqueId == uniqueId);
            if (user == null) return null;
            user.Token = Guid.NewGuid().ToString("N");
            Save();
            return user;
        }
    }

    /// <summary>The user a token was issued to, null for any other.</summary>
    public User ByToken(string token)
    {
        lock (_list) return string.IsNullOrEmpty(token) ? null : _list.FirstOrDefault(u => u.Token == token);
    }

    public bool Issued(string token)
    {
        lock (_list) return !string.IsNullOrEmpty(token) && _list.Any(u => u.Token == token);
    }

    private void Save() => File.WriteAllText(_file, JsonSerializer.Serialize(_list));
}
