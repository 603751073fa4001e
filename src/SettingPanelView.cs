/*
 * Unity uFrame MVVM views for a settings panel, a settings popup, reward displays, a tab menu and
 * feature-unlock buttons. Each view overrides its generated base class's change hooks to copy view
 * model values into widgets. It also sends user input to services such as SettingService, or
 * publishes popup commands on the uFrame kernel. SettingPopupView forms a loop: UserSettingChanged
 * sets toggle states, and toggle listeners added in Start write choices back to SettingService.
 * Setting a Unity toggle's isOn from code also fires its onValueChanged, so these pushed updates
 * reach the listeners too.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UniRx;

public class SettingPanelView : SettingPanelViewBase {

    /// <summary>
    /// Shown by CheckBadges only while NewsService reports news the user has not seen yet.
    /// </summary>
    public Image BadgeNews;

    /// <summary>
    /// Rechecks the badge on every visibility change, both show and hide, after the base class has
    /// handled the change.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        CheckBadges();
    }

    public void CheckBadges()
    {
        SetActive(BadgeNews, NewsService.HasNewNews());
    }

    /// <summary>
    /// Opens the news menu popup. The BeforeShow callback gives the news menu view model a
    /// reference to this panel before it is shown. The `as` cast means that if the popup hands back
    /// some other view model type, the reference is simply not set.
    /// </summary>
    public void OnOpenNews()
    {
        this.Publish(new OpenPopupCommand
        {
            ContentType = typeof(NewsMenuViewModel),
            BeforeShow = (vm) =>
            {
                var newsMenuViewModel = vm as NewsMenuViewModel;
                if (newsMenuViewModel != null)
                {
                    newsMenuViewModel.SettingPanel = this;
                }
            }
        });
    }



}

public class SettingPopupView : SettingPopupViewBase {

    public Toggle lowResolutionToggle;
    public Toggle medResolutionToggle;
    public Toggle highResolutionToggle;
    public Toggle lowFpsToggle;
    public Toggle highFpsToggle;
    public Toggle powerSaveToggle;
    public Image imgMusicVolumeFg;
    public Text txtMusicVolume;
    public Image imgSoundVolumeFg;
    public Text txtSoundVolume;
    public Text txtVersion;
    public Text txtUserId;
    public TabGroup tabGroup;
    public Toggle MailNotificationLabel;
    public Toggle DownloadStoryVoice;
    public TMPro.TextMeshProUGUI ButtonGoogleText;
    /// <summary>
    /// Enabled or disabled by UpdateResetButton on each show, and disabled again as soon as a reset
    /// is confirmed in ResetMission.
    /// </summary>
    public AnimButton ResetButton;
    /// <summary>
    /// ToggleX4 and ToggleX5 are optional and may be left unassigned. When assigned, they are only
    /// interactable while the pass bonus is active.
    /// </summary>
    public Toggle ToggleX4;
    public Toggle ToggleX5;
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
    /// <summary>
    /// Runs only when the popup becomes visible. It refreshes the Google button label, the reset
    /// button, and the X4/X5 toggles. Both toggles read the same IsDuringPassBonusBookX5 flag,
    /// which is also the flag QueueX4Changed and QueueX5Changed check.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            UpdateButtonGoogle();
            UpdateResetButton();
            if (ToggleX4 != null)
            {
                ToggleX4.interactable = Service<PassBonusService>.Instance.IsDuringPassBonusBookX5;
            }
            if (ToggleX5 != null)
            {
                ToggleX5.interactable = Service<PassBonusService>.Instance.IsDuringPassBonusBookX5;
            }
        }
    }

    /// <summary>
    /// Enables reset only when all three conditions hold: the chapter master setting exists, the
    /// user's LastResetTime is earlier than that setting's ResetTime, and the first mission is
    /// cleared. The null check comes first so that ResetTime is never read from a missing record.
    /// </summary>
    void UpdateResetButton()
    {
        var chapterData = DataService<long, MasterData>.Instance.GetOne<MasterSettingChapter>();
        ResetButton.Interactable = chapterData != null && Service<UserInfoService>.Instance.UserInfo.LastResetTime < chapterData.ResetTime
            && Service<UserChapterService>.Instance.IsClearFirstMission();
    }

    /// <summary>
    /// When Google login is active, the label offers logout; otherwise it offers Google login. This
    /// is called again after linking or unlinking so the label keeps up with the login state.
    /// </summary>
    void UpdateButtonGoogle()
    {
        ButtonGoogleText.text = HeaderHelper.IsLoggedInGoogle() ? "ログアウト" : "Googleログイン";
    }

    /// <summary>
    /// Runs the view model's OnShow command before the base binding subscriptions are made.
    /// </summary>
    protected override void PreBind()
    {
        base.PreBind();
        ExecuteOnShow();
    }

    /// <summary>
    /// Listeners are added here rather than in Bind. Each handler below reacts to user changes and
    /// also to isOn changes pushed by UserSettingChanged.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        lowResolutionToggle.onValueChanged.AddListener(OnChangeResolution);
        medResolutionToggle.onValueChanged.AddListener(OnChangeResolution);
        highResolutionToggle.onValueChanged.AddListener(OnChangeResolution);
        lowFpsToggle.onValueChanged.AddListener(OnChangeFps);
        highFpsToggle.onValueChanged.AddListener(OnChangeFps);
        powerSaveToggle.onValueChanged.AddListener(OnChangePowerSave);
        MailNotificationLabel.onValueChanged.AddListener(OnChangeMailNotificationLabel);
        DownloadStoryVoice.onValueChanged.AddListener(OnChangeDownloadStoryVoice);
    }

    /// <summary>
    /// Switching within a toggle group fires one off event and one on event. Only the on event is
    /// handled, and it reads the group's active toggle rather than the sender. For example,
    /// switching from Low to High: Low reports false and is ignored, then High reports true,
    /// ActiveToggles gives High, and SetResolutionMode(High) runs. The group comes from
    /// lowResolutionToggle, so all three toggles must share that group. If no toggle is active,
    /// FirstOrDefault returns null, nothing matches, and nothing is set.
    /// </summary>
    private void OnChangeResolution(bool isOn)
    {
        if(isOn)
        {
            var toggle = lowResolutionToggle.group.ActiveToggles().FirstOrDefault();
            if(toggle == lowResolutionToggle)
            {
                Service<SettingService>.Instance.SetResolutionMode(ResolutionMode.Low);
            }
            else if(toggle == medResolutionToggle)
            {
                Service<SettingService>.Instance.SetResolutionMode(ResolutionMode.Med);
            }
            else if (toggle == highResolutionToggle)
            {
                Service<SettingService>.Instance.SetResolutionMode(ResolutionMode.High);
            }
        }
    }

    /// <summary>
    /// Same pattern as OnChangeResolution, for the two-toggle FPS group that lowFpsToggle belongs
    /// to.
    /// </summary>
    private void OnChangeFps(bool isOn)
    {
        if(isOn)
        {
            var toggle = lowFpsToggle.group.ActiveToggles().FirstOrDefault();
            if(toggle == lowFpsToggle)
            {
                Service<SettingService>.Instance.SetFpsMode(FpsMode.Low);
            }
            else if(toggle == highFpsToggle)
            {
                Service<SettingService>.Instance.SetFpsMode(FpsMode.High);
            }
        }
    }

    private void OnChangePowerSave(bool isOn)
    {
        Service<SettingService>.Instance.SetAutoTurnOffScreen(isOn);
    }

    /// <summary>
    /// Changes the MailNotificationLabel field inside the update callback that
    /// SettingService.UpdateSetting receives.
    /// </summary>
    private void OnChangeMailNotificationLabel(bool isOn)
    {
        Service<SettingService>.Instance.UpdateSetting (setting => {
            setting.MailNotificationLabel = isOn;
        });
    }

    private void OnChangeDownloadStoryVoice(bool isOn)
    {		
    }

    public void ClickDownloadStoryVoice()
    {
        Service<SettingService>.Instance.ConfirmDownloadStoreVoice(null);
    }

    /// <summary>
    /// The volume is on a 0–10 scale. For example, 7 becomes a fill of 0.7 and the text "7/10".
    /// Clamp01 keeps the bar fill between 0 and 1, while the text shows the raw value.
    /// </summary>
    public override void MusicVolumeChanged(int arg1)
    {
        var fraction = arg1 / 10f;
        base.MusicVolumeChanged(arg1);
        imgMusicVolumeFg.fillAmount = Mathf.Clamp01(fraction);
        txtMusicVolume.text = string.Format("{0}/{1}", arg1, 10);
    }
    public override void SoundVolumeChanged(int arg1)
    {
        var fraction = arg1 / 10f;
        base.SoundVolumeChanged(arg1);
        imgSoundVolumeFg.fillAmount = Mathf.Clamp01(fraction);
        txtSoundVolume.text = string.Format("{0}/{1}", arg1, 10);
    }
    /// <summary>
    /// A null setting leaves every toggle as it is. Resolution is read from
    /// SettingService.GetResolutionMode instead of from the setting object; FPS and the other flags
    /// come from the setting. A mode with no matching case turns no toggle on.
    /// </summary>
    public override void UserSettingChanged(UserSetting arg1)
    {
        base.UserSettingChanged(arg1);

        var setting = arg1;

        if (setting != null)
        {
            switch(Service<SettingService>.Instance.GetResolutionMode())
            {
                case ResolutionMode.Low:
                    lowResolutionToggle.isOn = true;
                    break;
                case ResolutionMode.Med:
                    medResolutionToggle.isOn = true;
                    break;
                case ResolutionMode.High:
                    highResolutionToggle.isOn = true;
                    break;
            }

            switch(setting.FpsMode)
            {
                case FpsMode.Low:
                    lowFpsToggle.isOn = true;
                    break;
                case FpsMode.High:
                    highFpsToggle.isOn = true;
                    break;
            }
            powerSaveToggle.isOn = setting.AutoTurnOffScreen;
            MailNotificationLabel.isOn = setting.MailNotificationLabel;
            DownloadStoryVoice.isOn = setting.DownloadStoryVoice;
        }
    }
    /// <summary>
    /// Sends the mute state to SettingService after the base hook has run. SoundOffChanged does the
    /// same for sound effects.
    /// </summary>
    public override void MusicOffChanged(bool arg1)
    {
        base.MusicOffChanged(arg1);
        Service<SettingService>.Instance.SetMuteMusic(arg1);
    }

    public override void SoundOffChanged(bool arg1)
    {
        base.SoundOffChanged(arg1);
        Service<SettingService>.Instance.SetMuteSound(arg1);
    }

    public override void VersionChanged(string arg1)
    {
        base.VersionChanged(arg1);
        txtVersion.text = arg1;
    }

    /// <summary>
    /// Ignores the bound value and formats the id from UserInfoService instead. CopyUserId copies
    /// this formatted text.
    /// </summary>
    public override void UserIdChanged(string arg1)
    {
        base.UserIdChanged(arg1);
        txtUserId.text = Formatter.FormatUserId(Service<UserInfoService>.Instance.UserInfo.UserId);
    }

    /// <summary>
    /// Changes the object returned by GetSetting in place, then calls UpdateSetting with no
    /// arguments. The change only reaches SettingService if GetSetting returns its live instance.
    /// Most handlers below follow this same pattern.
    /// </summary>
    public override void SkipCriticalAnimChanged(bool arg1)
    {
        base.SkipCriticalAnimChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.CriticalOff = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    public override void SkipSkillAnimChanged(bool arg1)
    {
        base.SkipSkillAnimChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.SkillOff = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    /// <summary>
    /// Writes only on the on event. Radio-style switching therefore stores just the newly chosen
    /// count, here 1, and the off event from the previous choice does not overwrite it.
    /// </summary>
    public override void QueueX1Changed(bool arg1)
    {
        base.QueueX1Changed(arg1);
        if(arg1)
        {
            var setting = Service<SettingService>.Instance.GetSetting();
            setting.QueueSkill = 1;
            Service<SettingService>.Instance.UpdateSetting();
        }
    }
    public override void QueueX2Changed(bool arg1)
    {
        base.QueueX2Changed(arg1);
        if(arg1)
        {
            var setting = Service<SettingService>.Instance.GetSetting();
            setting.QueueSkill = 2;
            Service<SettingService>.Instance.UpdateSetting();
        }
    }
    public override void QueueX3Changed(bool arg1)
    {
        base.QueueX3Changed(arg1);
        if(arg1)
        {
            var setting = Service<SettingService>.Instance.GetSetting();
            setting.QueueSkill = 3;
            Service<SettingService>.Instance.UpdateSetting();
        }
    }
    /// <summary>
    /// Like the X1–X3 handlers, but the value 4 is only stored while IsDuringPassBonusBookX5 is
    /// true. Otherwise an error is logged and QueueSkill stays unchanged. QueueX5Changed applies
    /// the same check to the value 5.
    /// </summary>
    public override void QueueX4Changed(bool arg1)
    {
        base.QueueX4Changed(arg1);
        if (arg1)
        {
            if (Service<PassBonusService>.Instance.IsDuringPassBonusBookX5)
            {
                var setting = Service<SettingService>.Instance.GetSetting();
                setting.QueueSkill = 4;
                Service<SettingService>.Instance.UpdateSetting();
            }
            else
            {
                Debug.LogError("not pass bonus x4");
            }
        }
    }
    public override void QueueX5Changed(bool arg1)
    {
        base.QueueX5Changed(arg1);
        if (arg1)
        {
            if (Service<PassBonusService>.Instance.IsDuringPassBonusBookX5)
            {
                var setting = Service<SettingService>.Instance.GetSetting();
                setting.QueueSkill = 5;
                Service<SettingService>.Instance.UpdateSetting();
            }
            else
            {
                Debug.LogError("not pass bonus x5");
            }
        }
    }

    /// <summary>
    /// The boolean handlers from here to ViewNotificationChanged store the toggle value on both on
    /// and off events. Unlike the queue handlers, turning one off is saved as false.
    /// </summary>
    public override void AdventureStaminaChanged(bool arg1)
    {
        base.AdventureStaminaChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.StaminaRecoveryAdventure = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    public override void ArenaStaminaChanged(bool arg1)
    {
        base.ArenaStaminaChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.StaminaRecoveryArena = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }

    public override void DungeonOpenChanged(bool arg1)
    {
        base.DungeonOpenChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.DungeonOpen = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    public override void EndPrepareGuildBattleChanged(bool arg1)
    {
        base.EndPrepareGuildBattleChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.EndTimePrepareGuildBattle = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    public override void EndTimeGuildBattleChanged(bool arg1)
    {
        base.EndTimeGuildBattleChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.EndTimeGuildBattle = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }
    public override void ViewNotificationChanged(bool arg1)
    {
        base.ViewNotificationChanged(arg1);

        var setting = Service<SettingService>.Instance.GetSetting();
        setting.ViewNotification = arg1;
        Service<SettingService>.Instance.UpdateSetting();
    }

    /// <summary>
    /// When logged in, the user confirms a dialog, then a RemoveGmailRequest is sent. Its success
    /// callback removes the GMAIL login method locally and refreshes the label. When not logged in,
    /// the native Google login runs. On success, its token goes to LinkGmail with
    /// UpdateButtonGoogle as the completion. On failure or cancel, a message is shown in Japanese
    /// or English depending on the current language.
    /// </summary>
    public void ClickButtonGoogle()
    {
        if(HeaderHelper.IsLoggedInGoogle())
        {
            RequestHelper.Confirm(
                "ログアウトしたら、Gmailからアカウントのデーターが外されます。\n本当によろしいでしょうか？", () =>
                {
                    var request = new RemoveGmailRequest();
                    request.Request(() =>
                    {
                        HeaderHelper.RemoveLoginMethod(com.lanbeto.aya2.flatbuffers.api.LoginMethod.GMAIL);
                        UpdateButtonGoogle();
                    });
                }
            );
        }
        else
        {
            Singleton<NativeHandler>.Instance.LoginGoogle(
                (string token)=>
                {
                    Service<UserMetaService>.Instance.LinkGmail(token, UpdateButtonGoogle);
                }, () =>
                {
                    string message = Localize.GetCurrentLangue() == Language.Japanese
                                        ? "ログイン認証に失敗、もしくはキャンセルされました。"
                                        : "User cancel or login fail";
                    RequestHelper.ShowMessage(message);
                });
        }
    }

    /// <summary>
    /// Copies the displayed, formatted id rather than the raw UserInfo value.
    /// </summary>
    public void CopyUserId()
    {
        Singleton<NativeHandler>.Instance.CopyToClipboard(this.txtUserId.text);
    }

    /// <summary>
    /// The guard here checks the master record's Enable flag, not the conditions UpdateResetButton
    /// uses. The confirmation dialog is left-aligned. Confirming disables the button before the
    /// request is sent, so repeated taps cannot send a second request. Completion is handed to
    /// SystemUtil.Reset.
    /// </summary>
    public void ResetMission()
    {
        MasterSettingChapter settingData = DataService<long, MasterData>.Instance.GetOne<MasterSettingChapter>();
        if (settingData != null && settingData.Enable)
        {
            RequestHelper.Confirm(Localize.Get("RESET_MISSION_CONFIRM_TITLE"),
                Localize.Get("RESET_MISSION_CONFIRM_MESSAGE"),
                Localize.Get("RESET_MISSION_CONFIRM_YES"),
                Localize.Get("CONFIRM_CANCEL"),
                () =>
            {
                ResetButton.Interactable = false;
                var request = new ResetMissionRequest();
                request.Request(SystemUtil.Reset);

            }, null, TextAlign.Left);
        }
        else
        {
            RequestHelper.ShowMessage(Localize.Get("RESET_MISSION_NOT_AVAILABLE"));
        }
    }
}

/// <summary>
/// Asks the view model to load reward data each time the view becomes visible. Items are created
/// through the type-based prefab choice below.
/// </summary>
public class ShowItemRewardView : ShowItemRewardViewBase {

    public TMPro.TextMeshProUGUI RewardName;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if(arg1)
        {
            ShowItemReward.ExecuteLoadRewardData();
        }
    }

    public override void RewardNameChanged(string arg1)
    {
        RewardName.text = arg1;
    }

    /// <summary>
    /// Chooses the prefab by view model type: EquipViewModel uses "Z510Equip", MaterialViewModel
    /// uses "Z510Material", and any other type uses the base class's creation.
    /// </summary>
    public override uFrame.MVVM.Views.ViewBase ItemsCreateView(ViewModel viewModel)
    {
        if (viewModel is EquipViewModel)
        {
            return InstantiateView("Z510Equip", viewModel);
        }
        else if (viewModel is MaterialViewModel)
        {
            return InstantiateView("Z510Material", viewModel);
        }
        return base.ItemsCreateView(viewModel);
    }

    /// <summary>
    /// Destroys the removed item's GameObject after the base hook has run. The null checks skip
    /// views that are missing or already gone.
    /// </summary>
    public override void ItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.ItemsRemoved(view);
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    /// <summary>
    /// Closes this popup by publishing a close command for its view model type.
    /// </summary>
    public void ExitPress()
    {
        uFrame.Kernel.uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(ShowItemRewardViewModel)
        });
    }
}

public class ShowMultipleRewardItemView : ShowMultipleRewardItemViewBase {

    public Image RewardIcon;
    public Text RewardName;
    public GameObject RewardHeroIcon;
    public GameObject RewardEquipIcon;
    public GameObject RewardOtherIcon;

    public Image HeroIcon;
    public Image HeroTypeIcon;
    public Image EquipIcon;

    /// <summary>
    /// Both star lists need at least six entries, because the rarity handlers always index
    /// positions 0 through 5.
    /// </summary>
    public List<GameObject> Stars = new List<GameObject>();
    public List<GameObject> EquipStars = new List<GameObject>();
    /// <summary>
    /// Number first, then name. For example, a count of "3" and a name of "Coin" display as "3
    /// Coin".
    /// </summary>
    private string rewardNameFormat = "{0} {1}";

    /// <summary>
    /// Indices 0–5 map in order to Attack, Balanced, Defence, Magic, Support and Rainbow, as
    /// GetSpriteTypeHero reads them.
    /// </summary>
    [Tooltip("list of Sprite known as type of hero")]
    public List<Sprite> heroTypeList = new List<Sprite>(6);

    /// <summary>
    /// Exactly one of the three icon groups stays active. Hero and Equip each have their own group,
    /// and every other reward type uses the other group.
    /// </summary>
    public override void RewardTypeChanged(RewardType arg1)
    {
        switch(arg1)
        {
        case RewardType.Hero:
                RewardHeroIcon.SetActive(true);
                RewardOtherIcon.SetActive(false);
                RewardEquipIcon.SetActive(false);
                break;
        case RewardType.Equip:
                RewardHeroIcon.SetActive(false);
                RewardOtherIcon.SetActive(false);
                RewardEquipIcon.SetActive(true);
                break;
            default:
                RewardHeroIcon.SetActive(false);
                RewardOtherIcon.SetActive(true);
                RewardEquipIcon.SetActive(false);
                break;
        }
    }

    public override void HeroTypeChanged(HeroType arg1)
    {
        SetImage(HeroTypeIcon, GetSpriteTypeHero(arg1));
    }

    public override void RewardHeroIconChanged(long arg1)
    {
        LoadSprite(arg1, HeroIcon);
    }

    /// <summary>
    /// First hides all six stars, then shows the first N for rarity N. For example, Four shows
    /// indices 0–3. A rarity value outside One through Six leaves every star hidden.
    /// </summary>
    public override void HeroRarityChanged(RarityType arg1)
    {
        Stars[0].SetActive(false);
        Stars[1].SetActive(false);
        Stars[2].SetActive(false);
        Stars[3].SetActive(false);
        Stars[4].SetActive(false);
        Stars[5].SetActive(false);

        switch (arg1)
        {
            case RarityType.One:
                Stars[0].SetActive(true);
                break;
            case RarityType.Two:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                break;
            case RarityType.Three:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                Stars[2].SetActive(true);
                break;
            case RarityType.Four:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                Stars[2].SetActive(true);
                Stars[3].SetActive(true);
                break;
            case RarityType.Five:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                Stars[2].SetActive(true);
                Stars[3].SetActive(true);
                Stars[4].SetActive(true);
                break;
            case RarityType.Six:
                Stars[0].SetActive(true);
                Stars[1].SetActive(true);
                Stars[2].SetActive(true);
                Stars[3].SetActive(true);
                Stars[4].SetActive(true);
                Stars[5].SetActive(true);
                break;
        }
    }

    public override void RewardIconChanged(long arg1)
    {
        LoadSprite(arg1, RewardIcon);
    }

    /// <summary>
    /// The name and the number make up one label, so each hook rebuilds the whole label using the
    /// other value's current view model property. RewardNumChanged below mirrors this.
    /// </summary>
    public override void RewardNameChanged(string arg1)
    {
        RewardName.text = string.Format(rewardNameFormat, ShowMultipleRewardItem.RewardNum, arg1);
    }

    public override void RewardNumChanged(string arg1)
    {
        base.RewardNumChanged(arg1);
        RewardName.text = string.Format(rewardNameFormat, arg1, ShowMultipleRewardItem.RewardName);
    }

    public override void EquipIconChanged(long arg1)
    {
        LoadSprite(arg1, EquipIcon);
    }

    /// <summary>
    /// Same pattern as HeroRarityChanged, applied to EquipStars.
    /// </summary>
    public override void EquipRarityChanged(RarityType arg1)
    {
        EquipStars[0].SetActive(false);
        EquipStars[1].SetActive(false);
        EquipStars[2].SetActive(false);
        EquipStars[3].SetActive(false);
        EquipStars[4].SetActive(false);
        EquipStars[5].SetActive(false);

        switch (arg1)
        {
            case RarityType.One:
                EquipStars[0].SetActive(true);
                break;
            case RarityType.Two:
                EquipStars[0].SetActive(true);
                EquipStars[1].SetActive(true);
                break;
            case RarityType.Three:
                EquipStars[0].SetActive(true);
                EquipStars[1].SetActive(true);
                EquipStars[2].SetActive(true);
                break;
            case RarityType.Four:
                EquipStars[0].SetActive(true);
                EquipStars[1].SetActive(true);
                EquipStars[2].SetActive(true);
                EquipStars[3].SetActive(true);
                break;
            case RarityType.Five:
                EquipStars[0].SetActive(true);
                EquipStars[1].SetActive(true);
                EquipStars[2].SetActive(true);
                EquipStars[3].SetActive(true);
                EquipStars[4].SetActive(true);
                break;
            case RarityType.Six:
                EquipStars[0].SetActive(true);
                EquipStars[1].SetActive(true);
                EquipStars[2].SetActive(true);
                EquipStars[3].SetActive(true);
                EquipStars[4].SetActive(true);
                EquipStars[5].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The sprite is assigned inside the loader's callback, whenever AssetLoaderManager invokes it,
    /// rather than on return.
    /// </summary>
    private void LoadSprite(long id, Image img)
    {
        AssetLoaderManager.Instance.LoadSprite(id, s =>
        {
            img.sprite = s;
        });
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Get the picture corresponding to the character's attribute type.
    /// </summary>
    public virtual Sprite GetSpriteTypeHero(HeroType type)
    {
        // An empty or null list gives null for every type. Otherwise Rainbow reads index 5, so the
        // list needs all six sprites.
        if (heroTypeList == null || heroTypeList.Count == 0)
        {
            return null;
        }
        switch (type)
        {
            case HeroType.Attack:
                return heroTypeList[0];
            case HeroType.Balanced:
                return heroTypeList[1];
            case HeroType.Defence:
                return heroTypeList[2];
            case HeroType.Magic:
                return heroTypeList[3];
            case HeroType.Support:
                return heroTypeList[4];
            case HeroType.Rainbow:
                return heroTypeList[5];
            default:
                return null;
        }
    }
}

/// <summary>
/// Reward items use the default view creation. Removed items are destroyed, and the OK button
/// closes the top layer.
/// </summary>
public class ShowMultipleRewardView : ShowMultipleRewardViewBase {

    public override uFrame.MVVM.Views.ViewBase RewardItemsCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }

    public override void RewardItemsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    public override void RewardItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }
    

    public void BtnOkPress()
    {
        uFrame.Kernel.uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
    }
}

public class TabMenuView : TabMenuViewBase {

    public override uFrame.MVVM.Views.ViewBase TabsCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }

    /// <summary>
    /// Only views carrying a ButtonToggleView take part. Each one is marked as part of a tab menu,
    /// and any value from its Toggle stream opens that button's tab.
    /// </summary>
    public override void TabsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        var qComp = view.GetComponent<ButtonToggleView>();
        if(qComp == null)
        {
            return;
        }
        var qToggle = qComp.ButtonToggle;
        qToggle.InTabMenu = true;
        qToggle.Toggle
            .Subscribe(_ =>
            {
                ExecuteOpenTab(qToggle);
            });
    }
    public override void TabsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Resets the tab state once all bindings exist, so the tabs added during binding are already
    /// in place.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();

        TabMenu.ExecuteResetTab();
    }
}

public class UnlockFeaturesView : UnlockFeaturesViewBase
{
    public GameObject BlackCover;
    public Assets.Ayakashi2.Scripts.UIComponent.UIAnimButton UIAnimButtonComponent;
    public SpriteRenderer CustomRenderer;
    /// <summary>
    /// The service is taken once, by the field initializer, when the component is created.
    /// </summary>
    UnlockFeatureService service = Service<UnlockFeatureService>.Instance;
    public string Name = string.Empty;
    /// <summary>
    /// Gray tint for a locked feature; showColor is the untinted white used once it is unlocked.
    /// </summary>
    private Color32 hideColor = new Color32(110, 110, 110, 255);
    private Color32 showColor = new Color32(255, 255, 255, 255);
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Registers Refesh with the service and looks up this feature's master data by its Type.
    /// OnClick decides which message to show from that data.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
        service.RegisterActionRefesh(Refesh);
        UnlockFeatures.MasterFeatureItemData = service.GetMasterUnlockFeaturesByType(UnlockFeatures.Type);
    }

    /// <summary>
    /// Sets Visible from the unlock check, then applies the same visuals as VisibleChanged. Locked
    /// shows the black cover, disables the button, and grays the renderer; unlocked reverses all
    /// three. VisibleChanged repeats the visual part without writing Visible.
    /// </summary>
    public void Refesh()
    {
        bool isEnable = service.CheckFeatureUnlockByType(UnlockFeatures.Type);
        UnlockFeatures.Visible = isEnable;
        SetActive(BlackCover, !isEnable);
        if (UIAnimButtonComponent != null)
        {
            UIAnimButtonComponent.enabled = isEnable;
        }
        if (CustomRenderer != null)
        {
            CustomRenderer.color = isEnable ? showColor : hideColor;
        }
    }

	public override void VisibleChanged( bool arg1 )
    {
        base.VisibleChanged(arg1);
        bool isEnable = service.CheckFeatureUnlockByType(UnlockFeatures.Type);
        SetActive(BlackCover, !isEnable);
        if (UIAnimButtonComponent != null)
        {
            UIAnimButtonComponent.enabled = isEnable;
        }
        if (CustomRenderer != null)
        {
            CustomRenderer.color = isEnable ? showColor : hideColor;
        }
    }

    /// <summary>
    /// Removes Refesh from UnlockFeatureService.ActionRefesh, matching the registration made in
    /// AfterBind.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        UnlockFeatureService.ActionRefesh.Remove(Refesh);
    }

    /// <summary>
    /// There are three cases. Missing master data, a coming-soon lock, or the Other type gives a
    /// coming-soon retry popup. A level lock formats its UnlockLevel into the LevelLock text.
    /// Anything else gives an alert with the coming-soon text.
    /// </summary>
    public void OnClick()
    {
        if(UnlockFeatures.MasterFeatureItemData == null
            || UnlockFeatures.MasterFeatureItemData.LockType == FeatureLockType.CommingSoonLock
            || UnlockFeatures.MasterFeatureItemData.Type == UnlockFeatureType.Other)
        {
            uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("CommingSoonLock"),
                ButtonName = Localize.Get("OK_BUTTON")
            });
        }
        else if(UnlockFeatures.MasterFeatureItemData.LockType == FeatureLockType.LevelLock)
        {
            uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
            {
                Content = string.Format(Localize.Get("LevelLock"), UnlockFeatures.MasterFeatureItemData.UnlockLevel),
                ButtonName = Localize.Get("OK_BUTTON")
            });
        }
        else
        {
            uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenAlertPopupCommand
            {
                Content = Localize.Get("CommingSoonLock"),
            });
        }
    }
}
