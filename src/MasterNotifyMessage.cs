/// <summary>
/// Wraps a single message text, settable only here or in subclasses.
/// </summary>
public class MasterNotifyMessage : MasterModel
{
    public string Message { get; protected set; }
}
