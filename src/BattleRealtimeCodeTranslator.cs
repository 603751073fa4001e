/*
 * Turns integer realtime error codes for rooms, battles and the connection into fixed text, using
 * a table filled once in the constructor. Translate returns the mapped string, or a generic
 * message carrying the number for any code not in the table.
 */
using System.Collections.Generic;

public class BattleRealtimeCodeTranslator : Service<BattleRealtimeCodeTranslator>
{
    private Dictionary<int, string> dict = new Dictionary<int, string>();
    public BattleRealtimeCodeTranslator()
    {
        dict.Add(1, "ROOM FULL!");
        dict.Add(5, "ROOM WRONG PASS!");
        dict.Add(2, "ROOM_CREATE_INVALID!");
        dict.Add(3, "ROOM_SEARCH_INVALID!");
        dict.Add(4, "ROOM_JOIN_INVALID!");
        dict.Add(6, "ROOM_EDIT_INVALID!");
        dict.Add(7, "ROOM_KICK_INVALID!");
        dict.Add(8, "ROOM_NOT_EXIST!");
        dict.Add(9, "ROOM_PLAYER_NOT_EXIST!");
        dict.Add(10, "ROOM_ALREADY_JOIN!");
        dict.Add(15, "BATTLE_EXPIRED!");
        dict.Add(14, "BATTLE_PICK_SKILL_INVALID!");
        dict.Add(16, "BATTLE_NOT_EXIST!");
        dict.Add(17, "BATTLE_FINISHING!");
        dict.Add(18, "BATTLE_DONE_AND_ROOM_WAITING!");
        dict.Add(19, "BATTLE_REDIRECT_ROOM!");
        dict.Add(20, "BATTLE_RECONNECT_TIMEOUT!");
        dict.Add(22, "BATTLE_CONTINUE_INVALID!");

        dict.Add(30, "Disconnect!");
        dict.Add(31, "Time Out!");
        dict.Add(32, "INVALID_MSG!");
    }
    public string Translate(int code)
    {
        if (dict.ContainsKey(code))
        {
            return dict[code];
        }
        // Example: 8 gives ROOM_NOT_EXIST!, while 11, which has no entry, gives realtime error
        // code: 11.
        return "realtime error code: " + code;
    }
}
