/// <summary>
/// A verified and consumed store purchase: its receipt and the server's user IAP id.
/// </summary>
public class PurchaseSuccess
{
    public UserReceipt Receipt { get; set; }
    public long UserIapId { get; set; }
}
