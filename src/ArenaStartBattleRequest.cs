/*
 * Asks the server to start an arena battle against the given enemy, sending only its id under the
 * enemyId key.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class ArenaStartBattleRequest:SocketRequest
{
    public long EnemyId;
    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_START_BATTLE;
    }
    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("enemyId", EnemyId);
        return param;
    }
}
