/*
 * Holds equipment filter settings: two lock flags, two use flags, level and rarity ranges, an ID
 * exclusion list and a type list, each a plain backing field behind a property. Serialize writes
 * only the eight flag and range values as JSON text, and Deserialize reads those same keys back
 * onto an existing instance, so the two lists never pass through JSON.
 */
using System.Collections.Generic;
using uFrame.Json;


public class EquipSelectConditionBase
{
    #region InLock
    private bool _InLock;

    public bool InLock
    {
        get { return _InLock; }
        set { _InLock = value; }
    }
    #endregion
    #region NotInLock
    private bool _NotInLock;

    public bool NotInLock
    {
        get { return _NotInLock; }
        set { _NotInLock = value; }
    }
    #endregion
    #region MinRarity
    private int _MinRarity;

    public int MinRarity
    {
        get { return _MinRarity; }
        set { _MinRarity = value; }
    }
    #endregion
    #region MaxRarity
    private int _MaxRarity;

    public int MaxRarity
    {
        get { return _MaxRarity; }
        set { _MaxRarity = value; }
    }
    #endregion
    #region MinLevel
    private int _MinLevel;

    public int MinLevel
    {
        get { return _MinLevel; }
        set { _MinLevel = value; }
    }
    #endregion
    #region MaxLevel
    private int _MaxLevel;

    public int MaxLevel
    {
        get { return _MaxLevel; }
        set { _MaxLevel = value; }
    }
    #endregion
    #region InUse
    private bool _InUse;

    public bool InUse
    {
        get { return _InUse; }
        set { _InUse = value; }
    }
    #endregion
    #region NotInUse
    private bool _NotInUse;

    public bool NotInUse
    {
        get { return _NotInUse; }
        set { _NotInUse = value; }
    }
    #endregion

    #region IgnoreIds
    /// <summary>
    /// Null on a new instance until something assigns it, as the All and None factories do.
    /// </summary>
    private List<string> _IgnoreIds;

    public List<string> IgnoreIds
    {
        get { return _IgnoreIds; }
        set { _IgnoreIds = value; }
    }
    #endregion
    #region Types
    private List<EquipType> _Types;

    public List<EquipType> Types
    {
        get { return _Types; }
        set { _Types = value; }
    }
    #endregion

    /// <summary>
    /// Key names here must match the ones Deserialize looks up, or the written values will not come
    /// back.
    /// </summary>
    public virtual string Serialize()
    {
        var dict = new JSONClass();
        dict.Add("InLock", new JSONData(InLock));
        dict.Add("NotInLock", new JSONData(NotInLock));
        dict.Add("MinRarity", new JSONData(MinRarity));
        dict.Add("MaxRarity", new JSONData(MaxRarity));
        dict.Add("MinLevel", new JSONData(MinLevel));
        dict.Add("MaxLevel", new JSONData(MaxLevel));
        dict.Add("InUse", new JSONData(InUse));
        dict.Add("NotInUse", new JSONData(NotInUse));

        return dict.ToString();
    }

    /// <summary>
    /// Overwrites only the properties whose key is present in the text, and the others keep their
    /// current values. For example, applying {"MinLevel":5} to an All() condition sets MinLevel to
    /// 5 and leaves every other setting, including both lists, as it was.
    /// </summary>
    public virtual void Deserialize(string json)
    {
        var dict = JSON.Parse(json);
        if (dict["InLock"] != null)
            InLock = dict["InLock"].AsBool;
        if (dict["NotInLock"] != null)
            NotInLock = dict["NotInLock"].AsBool;

        if (dict["MinRarity"] != null)
            MinRarity = dict["MinRarity"].AsInt;
        if (dict["MaxRarity"] != null)
            MaxRarity = dict["MaxRarity"].AsInt;

        if (dict["MinLevel"] != null)
            MinLevel = dict["MinLevel"].AsInt;
        if (dict["MaxLevel"] != null)
            MaxLevel = dict["MaxLevel"].AsInt;

        if (dict["InUse"] != null)
            InUse = dict["InUse"].AsBool;
        if (dict["NotInUse"] != null)
            NotInUse = dict["NotInUse"].AsBool;
    }
}
