/// <summary>
/// Base type for master records, adding nothing to Model.
/// </summary>
public class MasterModel : Model {}
