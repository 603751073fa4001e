/*
 * Reads a friend's heroes and equipment, indexes the equipment by Id, then attaches the matching
 * item to each hero equip through SetFriendEquip; equips with no match stay untouched.
 */
using System.Collections.Generic;
using System.Linq;

public class FriendViewHeroesResponse : ApiResponse {
    public List<UserHero> ListHero {
        get;
        set;
    }

    public override void ParseData(Dictionary<string, object> data) {
        ListHero = Parser.GetListModel<UserHero>(data, "heroes");
        // ToDictionary throws if two equips share an Id.
        var dictionary = Parser.GetListModel<UserEquip>(data, "equips").ToDictionary(v => v.Id, v => v);
        foreach (var userHero in ListHero) {
            foreach (var userHeroEquip in userHero.HeroEquips) {
                var userEquipId = userHeroEquip.UserEquipId;
                if (dictionary.ContainsKey(userEquipId)) {
                    userHeroEquip.SetFriendEquip(dictionary[userEquipId]);
                }
            }
        }
    }
}
