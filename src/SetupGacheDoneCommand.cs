/// <summary>
/// Class with an empty body: no base type, fields or methods.
/// </summary>
public class SetupGacheDoneCommand
{
}
