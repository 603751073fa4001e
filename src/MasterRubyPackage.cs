/// <summary>
/// A ruby purchase offer with device type, store package code, price, ruby amount, topaz bonus and
/// images; HasDetail is true only when PageId is above zero.
/// </summary>
public class MasterRubyPackage : MasterModel
{
    public string Title { get; set; }
    public string Description { get; set; }
    public int Priority { get; set; }
    public DeviceType DeviceType { get; set; }

    public string PackageCode { get; set; }

    public int Price { get; set; }
    public int Ruby { get; set; }
    public int TopazBonus { get; set; }

    public long Image { get; set; }
    public long ImageBonus { get; set; }
    public long PageId { get; set; }
    public bool HasDetail => PageId > 0;
}
