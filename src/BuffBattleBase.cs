/*
 * Holds a buff's world position and round-trips it through a JSON object under the key "Position".
 */
using UnityEngine;
using uFrame.Json;

public class BuffBattleBase
{
    private Vector3 _Position;

    public Vector3 Position
    {
        get
        {
            return _Position;
        }
        set
        {
            _Position = value;
        }
    }

    public virtual string Serialize()
    {
        JSONClass jsonObject = new JSONClass();
        jsonObject.Add("Position", new JSONData(Position));
        return jsonObject.ToString();
    }

    /// <summary>
    /// A missing key leaves Position at its current value instead of resetting it.
    /// </summary>
    public virtual void Deserialize(string json)
    {
        JSONNode jsonObject = JSON.Parse(json);
        if(jsonObject["Position"] != null)
        {
            Position = jsonObject["Position"].AsVector3;
        }
    }
}
