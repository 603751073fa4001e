/*
 * Holds one guild chat message as ids, names, text and a creation value, all filled by ParseDict
 * from a string-keyed dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extends BaseModel by overriding its ParseDict.
/// </summary>
public class GuildChatMessage : BaseModel
{
    #region Properties

    public long GuildId { get; set; }
    public string GuildName { get; set; }
    public long UserId { get; set; }
    public long AvatarId { get; set; }
    public string UserName { get; set; }
    public string Content { get; set; }
    public long Created { get; set; }

    #endregion Properties

    /// <summary>
    /// Parse a dictionnary into the model fields.
    /// </summary>
    /// <param name="dict">Dictionnary you want to parse.</param>
    public override void ParseDict(Dictionary<string, object> dict)
    {
        // Created reads the underscore-prefixed "_created" key, while each other key is the
        // camelCase form of its property name; every read passes 0 or an empty string as its last
        // argument.
        Created = Parser.GetLong(dict, "_created", 0);
        GuildId = Parser.GetLong(dict, "guildId", 0);
        GuildName = Parser.GetString(dict, "guildName", string.Empty);
        UserId = Parser.GetLong(dict, "userId", 0);
        AvatarId = Parser.GetLong(dict, "avatarId", 0);
        UserName = Parser.GetString(dict, "userName", string.Empty);
        Content = Parser.GetString(dict, "content", string.Empty);
    }
}
