using System;

/// <summary>
/// Reports the player's gold flow to analytics: from Load on, each change of the user's gold is
/// logged as a source (gained) or a sink (spent), labelled with the screen it happened on.
/// </summary>
public class GAResourceService : Service<GAResourceService>
{
    private long _gold;

    public void Load()
    {
        IDataService<long> service = DataService<long, UserData>.Instance;
        UserMoney money = Service<UserMoneyService>.Instance.GetUserMoney();
        _gold = money != null ? money.Gold : 0;

        EventListener listener = service.OnDataChange<UserMoney>(OnUserMoneyChanged);
        ExecuteOnRelease(() => service.RemoveListener(listener));
    }

    private void OnUserMoneyChanged(UserMoney userMoney)
    {
        if (userMoney == null)
            return;
        long change = userMoney.Gold - _gold;
        _gold = userMoney.Gold;
        if (change > 0)
        {
            GoogleAnalyticHelper.Instance.LogSourceGold(GoogleAnalyticHelper.LastScreen, (int)change, (int)userMoney.Gold);
        }
        else if (change < 0)
        {
            GoogleAnalyticHelper.Instance.LogSinkGold(GoogleAnalyticHelper.LastScreen, (int)-change, (int)userMoney.Gold);
        }
    }
}
