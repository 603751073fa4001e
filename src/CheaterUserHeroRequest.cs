/*
 * Cheat command that sends a list of HeroCheat entries under listHero with CHEAT_USER_HERO,
 * passing the list through Parser.ConvertListModel before it goes into the dictionary.
 */
using System.Collections.Generic;

public class CheaterUserHeroRequest : SocketRequest
{
    public CheaterUserHeroRequest()
    { }

    public List<HeroCheat> listHero { get; set; }


    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.CHEAT_USER_HERO;
    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("listHero", Parser.ConvertListModel(listHero));
        return data;
    }
}


/// <summary>
/// One entry of the cheat hero list, holding a hero id, level, rarity and quantity.
/// </summary>
public class HeroCheat : BaseModel
{
    public HeroCheat() { }

    public long heroId { get; set; }
    public int level { get; set; }
    public RarityType rarity { get; set; }
    public int quantity { get; set; }
}
