/// <summary>
/// Holds a misc item's name, description and icon id, which only this class can set.
/// </summary>
public class MasterMisc : MasterModel
{
    public string Name {
        get;
        private set;
    }

    public string Description {
        get;
        private set;
    }

    public long IconId {
        get;
        private set;
    }
}
