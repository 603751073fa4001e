/*
 * Parses the "purchases" list from the reply into UserIAP models. Each model holds a package id, a
 * device type, separate verified, completed and sandbox flags, and the store transaction, payload,
 * JSON, receipt and signature data as strings.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class GetVerifiedPurchaseResponse : ApiResponse {
    public List<UserIAP> purchases { set; get; }

    public override void ParseData(Dictionary<string, object> data)
    {
        purchases = Parser.GetListModel<UserIAP>(data, "purchases");
    }
}

[FirstLetterLowercase]
public class UserIAP : UserModel
{
    public string packageId { get; set; }
    public DeviceType deviceType { get; set; }
    public bool verified { get; set; }
    public bool completed { get; set; }

    public bool sandbox { get; set; }
    public string transactionId { get; set; }
    public string payload { get; set; }
    public string originalJson { get; set; }
    public string receipt { get; set; }
    public string signedData { get; set; }
}
