/// <summary>
/// Master data service keyed by long, used for chapter lookups.
/// </summary>
public class MasterData : DataService<long, MasterData>
{
		
}
