/// <summary>
/// Example view time trust server
/// </summary>
[FirstLetterLowercase]
public class ViewedTime: BaseModel
{
    /// <summary>
    /// Time is in milliseconds.
    /// </summary>
    public ViewedTime() { }

    /// <summary>
    /// Id trust view
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// Last viewed time in mil second
    /// </summary>
    public long Time { get; set; }
}
