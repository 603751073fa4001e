/// <summary>
/// Package id with its rate.
/// </summary>
public class MasterPackageItem : BaseModel
{
    public long PackageId { get; private set; }

    public float Rate { get; private set; }
}
