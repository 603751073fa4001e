/*
 * Validates and registers a new nickname. Empty input, or a value equal to the current nickname,
 * fails. IsLoading decides whether a confirmation with custom yes and no labels comes before
 * ChangeNickname sends the request.
 */
using System;

public class RegisterNicknameAction : UserAction
{
    public string Nickname { get; set; }
    public bool IsLoading { get; set; }

    protected override void OnExecute()
    {
        if (string.IsNullOrEmpty(Nickname))
        {
            OnError(Localize.Get("REGISTER_NICKNAME_IS_EMPTY"));
            return;
        }

        var current = Service<UserInfoService>.Instance.UserInfo.Nickname;

        // string.Equals is ordinal and case-sensitive, so changing only letter case counts as a
        // new nickname.
        if (Nickname.Equals(current))
        {
            OnError(Localize.Get("ChangeName_NotChange"));
            return;
        }

        if (IsLoading)
        {
            Confirm(string.Format(Localize.Get("REGISTER_NICKNAME_CONFIRM"), Nickname),
                    Localize.Get("YES_BUTTON"),
                    Localize.Get("REGISTER_NICKNAME_NO"),
                    ChangeNickname
            );
        }
        else
        {
            ChangeNickname();
        }
    }

    private void ChangeNickname()
    {
        // Loading is enabled for this request, and the previous DisableLoadingAll value is
        // restored only in the success callback.
        var save = BaseRequest.DisableLoadingAll;
        BaseRequest.DisableLoadingAll = false;
        var request = new RegisterNicknameRequest()
        {
            NickName = Nickname
        };
        CallApi(request, () =>
        {
            BaseRequest.DisableLoadingAll = save;
            OnSuccess();
        });
    }
}
