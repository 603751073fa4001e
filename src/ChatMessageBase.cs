/*
 * Plain data class for one chat message with JSON conversion through uFrame.Json. Serialize writes
 * Type as an integer plus UserName, Time and Message, and Deserialize reads them back into the
 * same object; AvatarId takes no part in either method.
 */
using System;
using UnityEngine;
using uFrame.Json;

public class ChatMessageBase
{
    private ChatMsgType _Type;
    private string _UserName;
    private string _Time;
    private string _Message;
    private long _AvatarId;

    public ChatMsgType Type
    {
        get { return _Type; }
        set { _Type = value; }
    }

    public string UserName
    {
        get { return _UserName; }
        set { _UserName = value; }
    }

    public string Time
    {
        get { return _Time; }
        set { _Time = value; }
    }

    public string Message
    {
        get { return _Message; }
        set { _Message = value; }
    }

    public long AvatarId
    {
        get { return _AvatarId; }
        set { _AvatarId = value; }
    }

    public virtual string Serialize()
    {
        JSONClass json = new JSONClass();
        // The enum is stored as its integer value and Deserialize casts it back, so the enum's
        // numbering has to stay stable across both ends.
        json.Add(@"Type", new JSONData(((int)Type)));
        json.Add(@"UserName", new JSONData(UserName));
        json.Add(@"Time", new JSONData(Time));
        json.Add(@"Message", new JSONData(Message));
        return json.ToString();
    }

    public virtual void Deserialize(string json)
    {
        var node = JSON.Parse(json);
        Type = ((ChatMsgType)node[@"Type"].AsInt);
        // Keys whose lookup compares equal to null are skipped, and the current value is kept. For
        // example, {"Type":1,"Message":"hi"} sets Type and Message and leaves UserName and Time as
        // they were.
        if (node[@"UserName"] != null)
        {
            UserName = node[@"UserName"].AsString;
        }
        if (node[@"Time"] != null)
        {
            Time = node[@"Time"].AsString;
        }
        if (node[@"Message"] != null)
        {
            Message = node[@"Message"].AsString;
        }
    }
}
