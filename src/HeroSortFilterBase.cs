/*
 * Holds every hero sort and filter setting as a plain get/set property over a private field, with
 * no validation or change notification. Serialize writes the scalar settings into one JSON object
 * string: the two enums as ints, plus the flags and id strings. Deserialize parses such a string
 * and assigns the values back. The type, rarity and except lists and the custom checker live only
 * in memory and are not part of the JSON. The derived HeroSortFilter supplies defaults, resets and
 * copying.
 */
using System.Collections.Generic;
using uFrame.Attributes;
/// <summary>
/// Class HeroSortFilterBase.
/// </summary>
public class HeroSortFilterBase
{
    /// <summary>
    /// Backing fields, each read and written only through its matching property. None is
    /// initialised here, so the lists, the checker and the strings start null until a reset or a
    /// setter assigns them.
    /// </summary>
    private bool _CanExpandEquip;
    private bool _HasEquip;
    private HeroChecker _CustomChecker;
    private HeroSortType _SortType;
    private bool _IsExpandMaterial;
    private bool _CanRankUp;
    private bool _IsHideInDeck;
    private bool _IsHideLeader;
    private SortDirection _SortDirection;
    private bool _IsOverlimit;
    private bool _CanLevelUp;
    private bool _CanOverlimit;
    private bool _IsMaxRarity;
    private bool _IsMaxLevelNormal;
    private bool _IsMaxLevelOverlimit;
	private string _RecommendMasterId;
	private string _ExceptHeroId;
	private string _ExpectMasterHeroId;
    private bool _IsHideLockHero;
	private bool _IsFilterGoldHero;
    private List<HeroType> _TypeFilter;
    private List<RarityType> _RarityFilter;
    private List<long> _ExceptFilter;
    public bool CanExpandEquip
    {
        get { return _CanExpandEquip; }
        set { _CanExpandEquip = value; }
    }
    public bool HasEquip
    {
        get { return _HasEquip; }
        set { _HasEquip = value; }
    }
    /// <summary>
    /// Delegate that takes a hero and returns bool. Callers attach lambdas to it with +=, so it can
    /// hold more than one target unless it is cleared first.
    /// </summary>
    public HeroChecker CustomChecker
    {
        get { return _CustomChecker; }
        set { _CustomChecker = value; }
    }
    /// <summary>
    /// Gets or sets the sort type.
    /// </summary>
    /// <value>The sort type.</value>
    public HeroSortType SortType
    {
        get { return _SortType; }
        set { _SortType = value; }
    }
    /// <summary>
    /// The derived class's reset and Clone do not touch this flag. It changes only through this
    /// setter or Deserialize.
    /// </summary>
    public bool IsExpandMaterial
    {
        get { return _IsExpandMaterial; }
        set { _IsExpandMaterial = value; }
    }
    public bool CanRankUp
    {
        get { return _CanRankUp; }
        set { _CanRankUp = value; }
    }
    public bool IsHideInDeck
    {
        get { return _IsHideInDeck; }
        set { _IsHideInDeck = value; }
    }
    public bool IsHideLeader
    {
        get { return _IsHideLeader; }
        set { _IsHideLeader = value; }
    }
    /// <summary>
    /// Gets or sets the sort direction.
    /// </summary>
    /// <value>The sort direction.</value>
    public SortDirection SortDirection
    {
        get { return _SortDirection; }
        set { _SortDirection = value; }
    }

    public bool IsOverlimit
    {
        get { return _IsOverlimit; }
        set { _IsOverlimit = value; }
    }
    public bool CanLevelUp
    {
        get { return _CanLevelUp; }
        set { _CanLevelUp = value; }
    }
    public bool CanOverlimit
    {
        get { return _CanOverlimit; }
        set { _CanOverlimit = value; }
    }
    public bool IsMaxRarity
    {
        get { return _IsMaxRarity; }
        set { _IsMaxRarity = value; }
    }
    public bool IsMaxLevelNormal
    {
        get { return _IsMaxLevelNormal; }
        set { _IsMaxLevelNormal = value; }
    }
    public bool IsMaxLevelOverlimit
    {
        get { return _IsMaxLevelOverlimit; }
        set { _IsMaxLevelOverlimit = value; }
    }
	/// <summary>
	/// Gets or sets the recommend master id.
	/// </summary>
	/// <value>The recommend master id.</value>
	public string RecommendMasterId
	{
		get	{ return _RecommendMasterId; }
		set { _RecommendMasterId = value; }
	}
	/// <summary>
	/// Gets or sets the except hero id.
	/// </summary>
	/// <value>The except hero id.</value>
	public string ExceptHeroId
	{
		get	{ return _ExceptHeroId; }
		set { _ExceptHeroId = value; }
	}
	/// <summary>
	/// Gets or sets the expect master hero id.
	/// </summary>
	/// <value>The expect master hero id.</value>
	public string ExpectMasterHeroId
	{
		get	{ return _ExpectMasterHeroId; }
		set { _ExpectMasterHeroId = value; }
	}
    public bool IsHideLockHero
    {
        get { return _IsHideLockHero; }
        set { _IsHideLockHero = value; }
    }
	public bool IsFilterGoldHero
	{
		get { return _IsFilterGoldHero; }
		set { _IsFilterGoldHero = value; }
	}
    /// <summary>
    /// TypeFilter, RarityFilter and ExceptFilter hand out the live lists. A caller that adds to or
    /// clears the returned list changes this object's filter directly.
    /// </summary>
    public List<HeroType> TypeFilter
    {
        get { return _TypeFilter; }
        set { _TypeFilter = value; }
    }
    public List<RarityType> RarityFilter
    {
        get { return _RarityFilter; }
        set { _RarityFilter = value; }
    }
    public List<long> ExceptFilter
    {
        get { return _ExceptFilter; }
        set { _ExceptFilter = value; }
    }
    /// <summary>
    /// Serialize this instance.
    /// </summary>
    public virtual string Serialize()
    {
        var node = new uFrame.Json.JSONClass();
        node.Add("CanExpandEquip",  new uFrame.Json.JSONData(this.CanExpandEquip));
        node.Add("HasEquip",  new uFrame.Json.JSONData(this.HasEquip));
        node.Add("SortType", new uFrame.Json.JSONData(((int)this.SortType)));
        node.Add("IsExpandMaterial", new uFrame.Json.JSONData(this.IsExpandMaterial));
        node.Add("CanRankUp", new uFrame.Json.JSONData(this.CanRankUp));
        node.Add("IsHideInDeck", new uFrame.Json.JSONData(this.IsHideInDeck));
        node.Add("IsHideLeader", new uFrame.Json.JSONData(this.IsHideLeader));
        node.Add("SortDirection", new uFrame.Json.JSONData(((int)this.SortDirection)));
        node.Add("IsOverlimit", new uFrame.Json.JSONData(this.IsOverlimit));
        node.Add("CanLevelUp", new uFrame.Json.JSONData(this.CanLevelUp));
        node.Add("CanOverlimit", new uFrame.Json.JSONData(this.CanOverlimit));
        node.Add("IsMaxRarity", new uFrame.Json.JSONData(this.IsMaxRarity));
        node.Add("IsMaxLevelNormal", new uFrame.Json.JSONData(this.IsMaxLevelNormal));
        node.Add("IsMaxLevelOverlimit", new uFrame.Json.JSONData(this.IsMaxLevelOverlimit));
		node.Add("RecommendMasterId", new uFrame.Json.JSONData(this.RecommendMasterId));
		node.Add("ExceptHeroId", new uFrame.Json.JSONData(this.ExceptHeroId));
		node.Add("ExpectMasterHeroId", new uFrame.Json.JSONData(this.ExpectMasterHeroId));
	    node.Add("IsHideLockHero", new uFrame.Json.JSONData(this.IsHideLockHero));
		node.Add("IsFilterGoldHero", new uFrame.Json.JSONData(this.IsFilterGoldHero));
        return node.ToString();
    }

    /// <summary>
    /// Deserialize this instance.
    /// </summary>
    public virtual void Deserialize(string json)
    {
        var node = uFrame.Json.JSON.Parse(json);
		if (node["CanExpandEquip"] != null) this.CanExpandEquip = node["CanExpandEquip"].AsBool;
		if (node["HasEquip"] != null) this.HasEquip = node["HasEquip"].AsBool;
		this.SortType = (HeroSortType)node["SortType"].AsInt;
		if (node["IsExpandMaterial"] != null) this.IsExpandMaterial = node["IsExpandMaterial"].AsBool;
		if (node["CanRankUp"] != null) this.CanRankUp = node["CanRankUp"].AsBool;
		if (node["IsHideInDeck"] != null) this.IsHideInDeck = node["IsHideInDeck"].AsBool;
		if (node["IsHideLeader"] != null) this.IsHideLeader = node["IsHideLeader"].AsBool;
		this.SortDirection = (SortDirection)node["SortDirection"].AsInt;
		if (node["IsOverlimit"] != null) this.IsOverlimit = node["IsOverlimit"].AsBool;
		if (node["CanLevelUp"] != null) this.CanLevelUp = node["CanLevelUp"].AsBool;
		if (node["CanOverlimit"] != null) this.CanOverlimit = node["CanOverlimit"].AsBool;
		if (node["IsMaxRarity"] != null) this.IsMaxRarity = node["IsMaxRarity"].AsBool;
		if (node["IsMaxLevelNormal"] != null) this.IsMaxLevelNormal = node["IsMaxLevelNormal"].AsBool;
		if (node["IsMaxLevelOverlimit"] != null) this.IsMaxLevelOverlimit = node["IsMaxLevelOverlimit"].AsBool;
		if (node["RecommendMasterId"] != null) this.RecommendMasterId = node["RecommendMasterId"].AsString;
		if (node["ExceptHeroId"] != null) this.ExceptHeroId = node["ExceptHeroId"].AsString;
		if (node["ExpectMasterHeroId"] != null) this.ExpectMasterHeroId = node["ExpectMasterHeroId"].AsString;
		if (node["IsHideLockHero"] != null) this.IsHideLockHero = node["IsHideLockHero"].AsBool;
		if (node["IsFilterGoldHero"] != null) this.IsFilterGoldHero = node["IsFilterGoldHero"].AsBool;
    }
}
