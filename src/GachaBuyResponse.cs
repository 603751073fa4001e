/*
 * Reads the hero ids and equipment ids from the purchase reply as lists of longs. It also reads a
 * rate-app status enum from the "rateAppStatus" key.
 */
using System.Collections.Generic;

public class GachaBuyResponse : ApiResponse
{
    public GachaBuyResponse() { }

    public List<long> userHeroIds { get; set; }
    public List<long> userEquipIds { get; set; }

    public ReviewFeatureStatus RateAppStatus { get; set; }

    public override void ParseData(Dictionary<string, object> data)
    {
        userHeroIds = Parser.GetListLong(data, "userHeroIds");
        userEquipIds = Parser.GetListLong(data, "userEquipIds");
        RateAppStatus = Parser.GetEnum<ReviewFeatureStatus>(data, "rateAppStatus");
    }
}
