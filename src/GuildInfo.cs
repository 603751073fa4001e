/// <summary>
/// Guild profile with owner, texts, level, check-in counts and a float point total.
/// </summary>
[FirstLetterLowercaseAttribute]
public class GuildInfo : BaseModel
{
    /// <summary>
    /// Bound to the key name "_id" instead of "Id".
    /// </summary>
    [KeyName("_id")]
    public long Id { get; private set; }

    public long Icon { get; set; }

    public string Name { get; set; }

    public string OwnerName { get; set; }

    public int Level { get; set; }

    public string About { get; set; }

    public string Notice { get; set; }

    public long OwnerId { get; set; }

    public bool Publish { get; set; }

    public float Point { get; set; }

    public bool NewbieGuild { get; set; }

    public int YesterdayCheckedIn { get; set; }

    public int TodayCheckedIn { get; set; }

    /// <summary>
    /// Casts Point to int, truncating toward zero, e.g. 12.9 gives 12.
    /// </summary>
    public int PointInt
    {
        get { return (int)this.Point; }
    }
}
