/// <summary>
/// Master record of image ids: a top image, two ImageEventAttracing variants and three
/// ImageEventReception variants.
/// </summary>
public class MasterCRMConfig : MasterModel {
	public long ImageTop { get; private set; }
    public long ImageEventAttracingA { get; private set; }
    public long ImageEventAttracingB { get; private set; }
    public long ImageEventReceptionA { get; private set; }
    public long ImageEventReceptionB { get; private set; }
    public long ImageEventReceptionC { get; private set; }
}
