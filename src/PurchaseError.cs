/// <summary>
/// A store purchase that failed; IsCancel when the user cancelled it.
/// </summary>
public class PurchaseError
{
    public string Message { get; set; }
    public bool IsCancel { get; set; }

    public override string ToString()
    {
        return Message;
    }
}
