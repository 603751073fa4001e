/// <summary>
/// A skin entry holding only a name, whose protected setter lets subclasses assign it.
/// </summary>
public class MasterSkin : MasterModel
{
    public MasterSkin()
    {
    }

    public string Name { get; protected set; }
}
