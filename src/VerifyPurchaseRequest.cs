/*
 * Sends purchase data with the verify purchase command: signature, originalJson, receipt,
 * transactionId and packageCode go out under keys that match the property names.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class VerifyPurchaseRequest : SocketRequest {
    public string signature {
        get;
        set;
    }

    public string originalJson {
        get;
        set;
    }

    public string receipt {
        get;
        set;
    }

    public string transactionId {
        get;
        set;
    }

    public string packageCode {
        get;
        set;
    }

    /// <summary>
    /// All five keys are added on every call, even when a property is still null.
    /// </summary>
    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("signature", signature);
        dictionary.Add("originalJson", originalJson);
        dictionary.Add("receipt", receipt);
        dictionary.Add("transactionId", transactionId);
        dictionary.Add("packageCode", packageCode);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.VERIFY_PURCHASE_ADR;
    }
}
