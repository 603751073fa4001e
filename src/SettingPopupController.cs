/*
 * Drives the settings popup. OnShow copies stored values from SettingService and the user setting
 * into the view model. The volume handlers step a value between 0 and MaxVolume and write it back
 * to the service, and the page handlers open a web view for pages listed in the common master
 * setting. Music and sound follow one pattern: the view model and the service are updated
 * together, audio settings are applied, and the matching off flag is cleared once the volume is
 * above zero.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the SettingPopup ViewModel
/// </summary>
public class SettingPopupController : SettingPopupControllerBase
{
    /// <summary>
    /// This is the upper bound for both music and sound volume. Steps are one unit, so there are
    /// eleven levels, 0 through 10.
    /// </summary>
    private const int MaxVolume = 10;

    public SettingPopupController()
    {
    }


    public override void InitializeSettingPopup(SettingPopupViewModel viewModel)
    {
        base.InitializeSettingPopup(viewModel);
    }
    public override void Close(SettingPopupViewModel viewModel)
    {
        base.Close(viewModel);
        this.uFrame().Publish(new ClosePopupCommand
        {
            ContentType = typeof(SettingPopupViewModel)
        });
    }
    public override void IncreaseMusicVolume(SettingPopupViewModel viewModel)
    {
        base.IncreaseMusicVolume(viewModel);
        // Clamping holds the value at the ends: at 10, 10 + 1 = 11 clamps back to 10, so further
        // presses leave it unchanged.
        int val = Mathf.Clamp(viewModel.MusicVolume + 1, 0, MaxVolume);
        viewModel.MusicVolume = val;
        Service<SettingService>.Instance.MusicVolume = val;
        Service<SettingService>.Instance.ApplyAudioSetting();
        CheckMusicOff(viewModel);
    }

    /// <summary>
    /// A nonzero volume turns music back on. Reaching 0 leaves MusicOff as it is rather than
    /// setting it.
    /// </summary>
    void CheckMusicOff(SettingPopupViewModel viewModel)
    {
        if (viewModel.MusicVolume > 0 && viewModel.MusicOff)
        {
            viewModel.MusicOff = false;
        }
    }

    void CheckSoundOff(SettingPopupViewModel viewModel)
    {
        if (viewModel.SoundVolume > 0 && viewModel.SoundOff)
        {
            viewModel.SoundOff = false;
        }
    }

    public override void DecreaseMusicVolume(SettingPopupViewModel viewModel)
    {
        base.DecreaseMusicVolume(viewModel);
        // At 0, 0 - 1 = -1 clamps to 0, and CheckMusicOff then finds volume 0 and leaves MusicOff
        // unchanged.
        int val = Mathf.Clamp(viewModel.MusicVolume - 1, 0, MaxVolume);
        viewModel.MusicVolume = val;
        Service<SettingService>.Instance.MusicVolume = val;
        Service<SettingService>.Instance.ApplyAudioSetting();
        CheckMusicOff(viewModel);
    }
    public override void IncreaseSoundVolume(SettingPopupViewModel viewModel)
    {
        base.IncreaseSoundVolume(viewModel);
        int val = Mathf.Clamp(viewModel.SoundVolume + 1, 0, MaxVolume);
        viewModel.SoundVolume = val;
        Service<SettingService>.Instance.SoundVolume = val;
        Service<SettingService>.Instance.ApplyAudioSetting();
        CheckSoundOff(viewModel);
    }
    public override void DecreaseSoundVolume(SettingPopupViewModel viewModel)
    {
        base.DecreaseSoundVolume(viewModel);
        int val = Mathf.Clamp(viewModel.SoundVolume - 1, 0, MaxVolume);
        viewModel.SoundVolume = val;
        Service<SettingService>.Instance.SoundVolume = val;
        Service<SettingService>.Instance.ApplyAudioSetting();
        CheckSoundOff(viewModel);

    }
    public override void OnShow(SettingPopupViewModel viewModel)
    {
        base.OnShow(viewModel);

        UserSetting setting = Service<SettingService>.Instance.GetSetting();
        viewModel.UserSetting = setting;
        viewModel.MusicVolume = Service<SettingService>.Instance.MusicVolume;
        viewModel.SoundVolume = Service<SettingService>.Instance.SoundVolume;
        viewModel.MusicOff = Service<SettingService>.Instance.MusicOff;
        viewModel.SoundOff = Service<SettingService>.Instance.SoundOff;
        viewModel.Version = Application.version;      
        
        // The format pads the id to nine digits; for example, 1234 becomes "000001234".
        viewModel.UserId = Service<UserInfoService>.Instance.UserInfo.Id.ToString("000000000");
        // Only one queue flag is set to true here, and none are cleared. Values 1 to 3 map
        // directly. Values 4 and 5 map to QueueX4 and QueueX5 only while IsDuringPassBonusBookX5
        // is true, and any other value falls back to QueueX3; for example, 4 outside that period
        // shows as x3.
        switch (setting.QueueSkill)
        {
            case 1:
                viewModel.QueueX1 = true;
                break;
            case 2:
                viewModel.QueueX2 = true;
                break;
            case 3:
                viewModel.QueueX3 = true;
                break;
            default:
                if (Service<PassBonusService>.Instance.IsDuringPassBonusBookX5)
                {
                    if (setting.QueueSkill == 4)
                    {
                        viewModel.QueueX4 = true;
                    }
                    else if (setting.QueueSkill == 5)
                    {
                        viewModel.QueueX5 = true;
                    }
                    else
                    {
                        viewModel.QueueX3 = true;
                    }
                }
                else
                {
                    viewModel.QueueX3 = true;
                }
                break;

        }
        viewModel.SkipCriticalAnim = setting.CriticalOff;
        viewModel.SkipSkillAnim = setting.SkillOff;
        viewModel.ViewNotification = setting.ViewNotification;

        viewModel.AdventureStamina = setting.StaminaRecoveryAdventure;
        viewModel.ArenaStamina = setting.StaminaRecoveryArena;
        viewModel.EndPrepareGuildBattle = setting.EndTimePrepareGuildBattle;
        viewModel.EndTimeGuildBattle = setting.EndTimeGuildBattle;

        viewModel.DungeonOpen = setting.DungeonOpen;
    }
    public override void ShowTerm(SettingPopupViewModel viewModel)
    {
        base.ShowTerm(viewModel);
        MasterSettingCommon master = Service<MasterSettingService>.Instance.SettingCommon;
        if (master != null)
        {
            // If the master is missing or the page id is 0 or less, there is nothing to open and
            // the button does nothing.
            long pageId = master.PageTermsOfService;
            if (pageId > 0)
            {
                ShowPage(pageId);
            }
        }
    }
    public override void ShowPolicy(SettingPopupViewModel viewModel)
    {
        base.ShowPolicy(viewModel);
        MasterSettingCommon master = Service<MasterSettingService>.Instance.SettingCommon;
        if (master != null)
        {
            long pageId = master.PagePrivatePolicy;
            if (pageId > 0)
            {
                ShowPage(pageId);
            }
        }
    }
    public override void ShowFund(SettingPopupViewModel viewModel)
    {
        base.ShowFund(viewModel);
        MasterSettingCommon master = Service<MasterSettingService>.Instance.SettingCommon;
        if (master != null)
        {
            long pageId = master.PageFundSettlementLaw;
            if (pageId > 0)
            {
                ShowPage(pageId);
            }
        }
    }

    /// <summary>
    /// Shared by the terms, policy and fund handlers. If NewsService returns no page for the id, no
    /// popup opens. The page is handed over in AfterShow, after the web view popup is shown, and
    /// only when the shown model is a WebViewPopupViewModel.
    /// </summary>
    private void ShowPage(long pageId)
    {
        var page = Service<NewsService>.Instance.GetPageById(pageId);
        if (page != null)
        {
            this.uFrame().Publish(new OpenPopupCommand
            {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = vm =>
                {
                    var vm2 = vm as WebViewPopupViewModel;
                    if (vm2 != null)
                    {
                        vm2.Page = page;
                    }
                }
            });
        }
    }
}
