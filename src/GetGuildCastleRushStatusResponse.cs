/*
 * Builds guild member entries from the list of UserInfo models under "userInfos". It copies each
 * user's identity, avatar, level and last play date into a new GuildMember.
 */
using System.Collections.Generic;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class GetGuildCastleRushStatusResponse : ApiResponse
{
    public GetGuildCastleRushStatusResponse() { }

    public List<GuildMember> Members { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        // A new list is created on every parse, so members from a previous parse are not kept.
        Members = new List<GuildMember>();
        List<UserInfo> userInfo = Parser.GetListModel<UserInfo>(data, "userInfos");
        foreach (UserInfo item in userInfo)
        {
            // Only these five fields are copied; every other GuildMember field keeps its default
            // value.
            GuildMember guildMember = new GuildMember
            {
                UserId = item.UserId,
                AvatarId = item.AvatarId,
                Nickname = item.Nickname,
                Level = item.Level,
                LastPlayDate = item.LastPlayDate
            };
            Members.Add(guildMember);
        }
       
    }
}
