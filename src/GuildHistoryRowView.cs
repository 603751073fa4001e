/// <summary>
/// Adds nothing to its generated base, so history rows use the base behavior unchanged.
/// </summary>
public class GuildHistoryRowView : GuildHistoryRowViewBase
{
}
