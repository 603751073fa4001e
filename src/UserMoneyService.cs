/*
 * Returns the single UserMoney record held in the user data store.
 */
using UnityEngine;

public class UserMoneyService : Service<UserMoneyService>
{
    public UserMoney GetUserMoney()
    {
        return DataService<long, UserData>.Instance.GetOne<UserMoney>();
    }
}
