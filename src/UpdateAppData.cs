/// <summary>
/// Update app remote config data
/// </summary>
[FirstLetterLowercase]
public class UpdateAppData : BaseModel
{
    /// <summary>
    /// Remote update prompt; IsForceUpdate decides whether the player must update.
    /// </summary>
    public UpdateAppData() { }

    /// <summary>
    /// For force update
    /// </summary>
    public bool IsForceUpdate { get; set; }

    /// <summary>
    /// Title of update message box
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Custom schema for force update
    /// </summary>
    public string ActionSchema { get; set; }

    /// <summary>
    /// Update message
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Define for detail button message
    /// </summary>
    public string DetailButton { get; set; }

    /// <summary>
    /// Link to detail update
    /// </summary>
    public string DetailLink { get; set; }
}
