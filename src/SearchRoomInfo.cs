/*
 * Holds a room search query, made of a room name and a page number, and converts it to and from a
 * JSON object with keys RoomName and Page. The derived SearchRoomInfo adds nothing.
 */
using uFrame.Json;

public class SearchRoomInfoBase
{
    private string _RoomName;
    private int _Page;

    public SearchRoomInfoBase()
    {
    }

    public string RoomName
    {
        get { return _RoomName; }
        set { _RoomName = value; }
    }

    public int Page
    {
        get {
            return _Page;
        }
        set{
            _Page = value;
        }
    }

    public virtual string Serialize()
    {
        var jsonNode = new JSONClass();
        jsonNode.Add("RoomName", new JSONData(this.RoomName));
        jsonNode.Add("Page", new JSONData(this.Page));

        return jsonNode.ToString();
    }

    public virtual void Deserialize(string json)
    {
        var jsonNode = JSON.Parse(json);
        // When a key lookup comes back null, that property keeps its current value; for example,
        // input with only Page leaves RoomName as it was.
        if (jsonNode["RoomName"] != null)
        {
            this.RoomName = jsonNode["RoomName"].AsString;
        }
        if (jsonNode["Page"] != null)
        {
            this.Page = jsonNode["Page"].AsInt;
        }
    }
}

public class SearchRoomInfo : SearchRoomInfoBase
{
    public SearchRoomInfo()
    {
    }
}
