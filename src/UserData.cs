/// <summary>
/// User data service keyed by long, with no members of its own.
/// </summary>
public class UserData : DataService<long, UserData>
{

}
