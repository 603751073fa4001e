/// <summary>
/// Levels the cached guild up to NewLevel when its Point covers the amount from
/// GetLevelUpRequirePoint; otherwise it fails without sending a request. On completion the local
/// GuildInfo gets the new level and pays the cost, so 500 points with 300 required leaves 200. It
/// then shows a message before passing GuildInfo to OnSuccess.
/// </summary>
public class LevelUpGuildAction : UserAction<GuildInfo>
{
    public int NewLevel { get; set; }

    protected override void OnExecute()
    {
        var guildInfo = Service<GuildService>.Instance.GuildInfo;
        var requireGuildPoint = Service<GuildService>.Instance.GetLevelUpRequirePoint(NewLevel);

        if (guildInfo.Point >= requireGuildPoint)
        {
            var request = new LevelUpGuildRequest();
            CallApi(request, () =>
            {
                guildInfo.Level = NewLevel;
                guildInfo.Point -= requireGuildPoint;
                ShowMessage(Localize.Get("LEVEL_UP_GUILD_SUCCESS"), () => OnSuccess(guildInfo));
            });
        }
        else
        {
            OnError(Localize.Get("NOT_ENOUGH_GUILD_POINT"));
        }
    }
}
