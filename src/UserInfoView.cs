/*
 * Shows the player's level, nickname, leader icon and experience bar. Bind clears
 * UserInfo.IsInited; AfterBind loads the user info, sets the flag and subscribes to changes in the
 * current user's data record. RefeshData copies nickname, exp and level into the view model and
 * asks UserInfoService for the leader to set the icon. The Changed overrides turn those values
 * into text, sprite and fill.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UniRx;
using DG.Tweening;

public class UserInfoView : UserInfoViewBase
{
    [Header("INFO")]
    public TextMeshProUGUI Level;
    public Text NickName;
    public Image UserIcon;

    [Header("EXP")]
    public Image ValueImg;
    public TextMeshProUGUI ValueText;

    private const string FormatLevel = "LV {0}";
    private const string FormatExp = "{0}%";
    private const string FormatExpMax = "MAX";

    public override void Bind()
    {
        base.Bind();

        UserInfo.IsInited = false;
    }

    public override void AfterBind()
    {
        base.AfterBind();
        UserInfo.ExecuteLoadUserInfo();
        UserInfo.IsInited = true;
        // This is registered with this view as the third argument, and it fires RefeshData
        // whenever the user's record changes.
        DataService<long, UserData>.Instance.OnDataChange<UserInfo>(Service<UserInfoService>.Instance.UserInfo.Id, RefeshData, this);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // Before AfterBind has run, visibility changes neither reload the data nor toggle the
        // object.
        if (!UserInfo.IsInited) {
            return;
        }
        UserInfo.ExecuteLoadUserInfo();

        SetActive(gameObject, arg1);
    }

    public override void ExpChanged(string arg1)
    {
        if (arg1 != null) {
            // The bar uses the percent from UserInfoService, not the exp string. At max level the
            // bar is full and shows the MAX text.
            if (!Service<UserInfoService>.Instance.CheckUserInfoMaxLevel()) {
                var percent = Service<UserInfoService>.Instance.GetUserInfoCurrentPercentEXP();
                float valueF = percent / 100;

                if (ValueText != null) {
                    ValueText.text = string.Format(FormatExp, (int)(valueF * 100));
                }

                // ValueImg is used without a null check, unlike ValueText.
                ValueImg.fillAmount = valueF;
            } else {
                //expで最大かどうか判断出来ない
                if (ValueText != null) {
                    ValueText.text = FormatExpMax;
                }

                ValueImg.fillAmount = 1;
            }
        }
    }

    public override void LevelChanged(int arg1)
    {
        // Levels below 1 leave the previous text unchanged.
        if (arg1 < 1) {
            return;
        }
        if (Level != null) {
            Level.text = string.Format(FormatLevel, arg1);
        }
    }

    public override void NameChanged(string arg1)
    {
        NickName.text = arg1;
    }

    public override void UserIconChanged(long arg1)
    {
        // Icon id 0 is skipped, so the current sprite stays.
        if (arg1 != 0L) {
            OnLoadIcon(UserIcon, arg1);
        }
    }

    public void OnLoadIcon(Image img, long id)
    {
        // The image may be destroyed before the load finishes, so the callback checks it before
        // assigning.
        System.Action<Sprite> callback = sprite => {
            if (img != null) {
                img.sprite = sprite;
            }
        };
        AssetLoaderManager.Instance.LoadSpriteWithoutCache(id, callback);
    }

    private void RefeshData(UserInfo obj)
    {
        this.UserInfo.Name = obj.Nickname;
        this.UserInfo.Exp = obj.Exp.ToString();
        this.UserInfo.Level = obj.Level;
        Service<UserInfoService>.Instance.GetMyLeader(
            leader => {
                if (leader != null) {
                    // A null leader leaves the icon as it was.
                    this.UserInfo.UserIcon = leader.HeroIcon;
                }
            });
    }
}
