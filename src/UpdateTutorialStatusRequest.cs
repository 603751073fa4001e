/*
 * Sends the tutorial update command with the TutorialDefine value as tutorialDefine and the Status
 * string as status; DeleteTutorialStatusRequest sends only tutorialDefine, under a cheat command.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;

public class UpdateTutorialStatusRequest : SocketRequest {
    public TutorialDefine TutorialDefine {
        get;
        set;
    }

    public string Status {
        get;
        set;
    }

    public override Dictionary<string, object> GetParam() {
        var dictionary = new Dictionary<string, object>();
        dictionary.Add("tutorialDefine", TutorialDefine);
        dictionary.Add("status", Status);
        return dictionary;
    }

    public override SubCmd GetCommand() {
        return SubCmd.TUTORIAL_UPDATE;
    }
}
