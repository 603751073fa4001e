/*
 * Starts an arena fight against a friend by id and parses the opponent's setup: arena record,
 * deck, heroes, equipment, formation list and four assist stats.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class FightRequest:SocketRequest
{

    public long EnemyUserId { get; set; }
    public override Dictionary<string, object> GetParam()
    {
        var param = new Dictionary<string, object>();
        param.Add ("enemyUserId", EnemyUserId);
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.ARENA_FIGHT_WITH_FRIEND;
    }
}
public class FightResponse:ApiResponse{
    public UserDeck OpponentDeck;
    public List<UserFormation> OpponentFormation;
    public UserPlayerArena OpponentInfo;
    public List<UserHero> HeroList;
    public List<UserEquip> EquipList;
    public float AssistAtk;
    public float AssistHp;
    public float AssistSpd;
    public float AssistDef;
    public override void ParseData(Dictionary<string, object> data)
    {
        // Each model or list is read from its own top-level key and kept in a separate field.
        OpponentInfo = Parser.GetModel<UserPlayerArena>(data, "userPlayerArena");
        OpponentDeck = Parser.GetModel<UserDeck>(data, "userDeck");
        HeroList = Parser.GetListModel<UserHero>(data, "userHeroes");
        EquipList = Parser.GetListModel<UserEquip>(data, "userEquips");
        OpponentFormation = Parser.GetListModel<UserFormation> (data, "userFormation");
        // The four assist values pass 1f as their default argument, unlike the 0 defaults used for
        // integer and long reads elsewhere.
        AssistAtk = Parser.GetFloat(data, "assistAtk", 1f);
        AssistHp = Parser.GetFloat(data, "assistHp", 1f);
        AssistSpd = Parser.GetFloat(data, "assistSpd", 1f);
        AssistDef = Parser.GetFloat(data, "assistDef", 1f);
    }
}
