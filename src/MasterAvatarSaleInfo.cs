/// <summary>
/// Avatar sale prices in two currencies; TempSetDataForTestClient sets id, topaz, ruby in that
/// order.
/// </summary>
public class MasterAvatarSaleInfo : BaseModel
{
    public long AvatarId { get; private set; }

    public long TopazPrice { get; private set; }

    public long RubyPrice { get; private set; }

    public void TempSetDataForTestClient(long a, long t, long r)
    {
        AvatarId = a;
        TopazPrice = t;
        RubyPrice = r;
    }
}
