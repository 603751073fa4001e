/*
 * Sends the unlock feature update command: UnlockFeature goes as unlockFeature, IsShowConversation
 * as showConversation and IsShowFeatureGuideConversation as showFeatureGuideConversation, all read
 * when GetParam runs.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class UnlockFeatureRequest : SocketRequest {
    public UnlockFeatureType UnlockFeature {
        get;
        set;
    }

    public bool IsShowConversation {
        get;
        set;
    }

    public bool IsShowFeatureGuideConversation {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        // The enum value is added as is and left to Json.Serialize to encode.
        dictionary.Add("unlockFeature", UnlockFeature);
        dictionary.Add("showConversation", IsShowConversation);
        dictionary.Add("showFeatureGuideConversation", IsShowFeatureGuideConversation);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.UNLOCK_FEATURE_UPDATE;
    }
}
