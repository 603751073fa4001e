/*
 * Builds the MATERIAL_RANK_UP request, sending the material id and an int count under "materialId"
 * and "number". The count is sent exactly as it was set.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
public class MaterialRankUpRequest : SocketRequest {
    public long materialId {set;get;}
    public int number {set;get;}

    public override Dictionary<string, object> GetParam()
    {
        Dictionary<string, object> param = new Dictionary<string, object> {
            { "materialId" , materialId},
            { "number" , number}
        };
        return param;
    }

    public override SubCmd GetCommand()
    {
        return SubCmd.MATERIAL_RANK_UP;
    }
}
