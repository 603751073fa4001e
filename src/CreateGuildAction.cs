/// <summary>
/// Validates guild creation input, then creates the guild after confirmation. The checks run in
/// order and stop at the first failure: empty GuildName, Icon below 1, empty About, then Gold below
/// GuildService's required amount. For example, Icon 0 fails with the icon error even when gold is
/// also short. CreateGuild sends the name, icon and description and passes the response to
/// GuildService.ApplyGuild. Only in that callback does it show the success message naming
/// GuildName, followed by OnSuccess.
/// </summary>
public class CreateGuildAction : UserAction
{
    public string GuildName { get; set; }
    public long Icon { get; set; }
    public string About { get; set; }

    protected override void OnExecute()
    {
        if (string.IsNullOrEmpty(GuildName))
        {
            OnError(Localize.Get("GUILD_NAME_EMPTY"));
        }
        else if (Icon < 1)
        {
            OnError(Localize.Get("NO_SELECT_GUILD_ICON"));
        }
        else if (string.IsNullOrEmpty(About))
        {
            OnError(Localize.Get("GUILD_ABOUT_EMPTY"));
        }
        else if (Service<UserMoneyService>.Instance.GetUserMoney().Gold < Service<GuildService>.Instance.GetGoldRequired())
        {
            OnError(Localize.Get("NotEnoughGoldMessage"));
        }
        else
        {
            Confirm(Localize.Get("CONFIRM_CREATE_GUILD"), CreateGuild);
        }
    }

    private void CreateGuild()
    {
        var request = new CreateGuildRequest()
        {
            Name = GuildName,
            Icon = Icon,
            About = About,
        };
        CallApi<CreateGuildInfoResponse>(request, response =>
        {
            // ギルドの情報を適応させる
            Service<GuildService>.Instance.ApplyGuild(response, () =>
            {
                ShowMessage(string.Format(Localize.Get("CREATE_GUILD_SUCCESS"), GuildName), () =>
                {
                    OnSuccess();
                });
            });
        });
    }
}
