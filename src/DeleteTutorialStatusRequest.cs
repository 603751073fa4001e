/*
 * Sends the cheat tutorial delete command with one parameter, tutorialDefine, holding the
 * TutorialDefine value set on the request before sending.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class DeleteTutorialStatusRequest : SocketRequest {
    public TutorialDefine TutorialDefine {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("tutorialDefine", TutorialDefine);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.CHEAT_TUTORIAL_DELETE;
    }
}
