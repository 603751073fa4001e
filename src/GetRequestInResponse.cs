/*
 * Parses the requests-in reply with GetListMemberResponse's member-list parsing unchanged.
 */
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.api;

public class GetRequestInResponse : GetListMemberResponse
{
    public GetRequestInResponse() { }
}
