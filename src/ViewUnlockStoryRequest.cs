/*
 * Sends three long ids (the master unlock story id, the user unlock story id and the story id)
 * under DOCUMENTARY_VIEW_STORY.
 */
using System.Collections.Generic;
public class ViewUnlockStoryRequest : SocketRequest
{
    /// <summary>
    /// These public fields default to 0, and GetParam sends each one even when it was never set.
    /// </summary>
    public long masterUnlockStoryId;
    public long userUnlockStoryId;
    public long storyId;

    public ViewUnlockStoryRequest()
    {

    }

    public override Dictionary<string, object> GetParam()
    {
        var data = new Dictionary<string, object>();
        data.Add("masterUnlockStoryId", masterUnlockStoryId);
        data.Add("userUnlockStoryId", userUnlockStoryId);
        data.Add("storyId", storyId);
        return data;
    }

    public override com.lanbeto.aya2.flatbuffers.api.SubCmd GetCommand()
    {
        return com.lanbeto.aya2.flatbuffers.api.SubCmd.DOCUMENTARY_VIEW_STORY;
    }
}
