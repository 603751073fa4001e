using System;
using UnityEngine;

/// <summary>
/// The player's settings. Audio settings live in PlayerPrefs, so they apply on the title screen
/// before the data store is open; the rest is the user's UserSetting record in the data store.
/// Volumes are steps from 0 to MaxVolume. The resolution lives in PlayerPrefs too, as it applies
/// when the game starts: each mode draws at a share of the device's own resolution.
/// </summary>
public class SettingService : Service<SettingService>
{
    private const int MaxVolume = 10;
    private const string MusicVolumeKey = "MusicVolume";
    private const string SoundVolumeKey = "SoundVolume";
    private const string MusicOffKey = "MusicOff";
    private const string SoundOffKey = "SoundOff";
    private const string ResolutionModeKey = "ResolutionMode";
    private const int LowFps = 30;
    private const int HighFps = 60;

    /// <summary>
    /// The device's own resolution, taken before the game first changes it.
    /// </summary>
    private static int _nativeWidth;
    private static int _nativeHeight;

    private UserSetting _defaultSetting;

    public int MusicVolume
    {
        get { return PlayerPrefs.GetInt(MusicVolumeKey, MaxVolume); }
        set { PlayerPrefs.SetInt(MusicVolumeKey, value); }
    }

    public int SoundVolume
    {
        get { return PlayerPrefs.GetInt(SoundVolumeKey, MaxVolume); }
        set { PlayerPrefs.SetInt(SoundVolumeKey, value); }
    }

    public bool MusicOff
    {
        get { return PlayerPrefsX.GetBool(MusicOffKey); }
        set { PlayerPrefsX.SetBool(MusicOffKey, value); }
    }

    public bool SoundOff
    {
        get { return PlayerPrefsX.GetBool(SoundOffKey); }
        set { PlayerPrefsX.SetBool(SoundOffKey, value); }
    }

    public void SetMuteMusic(bool mute)
    {
        MusicOff = mute;
        ApplyAudioSetting();
    }

    public void SetMuteSound(bool mute)
    {
        SoundOff = mute;
        ApplyAudioSetting();
    }

    /// <summary>
    /// Hands the stored volumes and mute flags to the audio manager of the scene.
    /// </summary>
    public void ApplyAudioSetting()
    {
        var audio = AudioManager.Instance;
        audio.MusicVolume = MusicVolume / (float)MaxVolume;
        audio.SoundVolume = SoundVolume / (float)MaxVolume;
        audio.MusicOff = MusicOff;
        audio.SoundOff = SoundOff;
    }

    /// <summary>
    /// Applies the stored settings when the game starts.
    /// </summary>
    public void ApplySettingOnStart()
    {
        ApplyAudioSetting();
        var setting = GetSetting();
        ApplyFps(setting.FpsMode);
        ApplyAutoTurnOffScreen(setting.AutoTurnOffScreen);
    }

    public ResolutionMode GetResolutionMode()
    {
        return (ResolutionMode)PlayerPrefs.GetInt(ResolutionModeKey, (int)ResolutionMode.High);
    }

    public void SetResolutionMode(ResolutionMode mode)
    {
        PlayerPrefs.SetInt(ResolutionModeKey, (int)mode);
        ApplyResolution(mode);
    }

    public void ApplyResolutionOnStart()
    {
        ApplyResolution(GetResolutionMode());
    }

    /// <summary>
    /// Low draws at half the device's resolution, Med at three quarters, High at the full one.
    /// </summary>
    private void ApplyResolution(ResolutionMode mode)
    {
        if (_nativeWidth == 0)
        {
            _nativeWidth = Screen.width;
            _nativeHeight = Screen.height;
        }
        float scale = mode == ResolutionMode.Low ? 0.5f : (mode == ResolutionMode.Med ? 0.75f : 1f);
        Screen.SetResolution((int)(_nativeWidth * scale), (int)(_nativeHeight * scale), true);
    }

    public void SetFpsMode(FpsMode mode)
    {
        UpdateSetting(setting => setting.FpsMode = mode);
        ApplyFps(mode);
    }

    private void ApplyFps(FpsMode mode)
    {
        Application.targetFrameRate = mode == FpsMode.Low ? LowFps : HighFps;
    }

    /// <summary>
    /// On, the screen dims and locks as the device's setting says; off, it stays on while playing.
    /// </summary>
    public void SetAutoTurnOffScreen(bool autoTurnOff)
    {
        UpdateSetting(setting => setting.AutoTurnOffScreen = autoTurnOff);
        ApplyAutoTurnOffScreen(autoTurnOff);
    }

    private void ApplyAutoTurnOffScreen(bool autoTurnOff)
    {
        Screen.sleepTimeout = autoTurnOff ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Downloads the story voices not yet on the device; once done, the setting records that the
    /// voices are downloaded, so later resource downloads include them.
    /// </summary>
    public void ConfirmDownloadStoreVoice(Action onDone)
    {
        Service<MasterResourceService>.Instance.DownloadStoryVoice(() =>
        {
            UpdateSetting(setting => setting.DownloadStoryVoice = true);
            ActionUtil.Execute(onDone);
        });
    }

    /// <summary>
    /// The stored record, or one with the defaults until one is stored (the same one each time, so
    /// a change made to it is kept by UpdateSetting).
    /// </summary>
    public UserSetting GetSetting()
    {
        return DataService<long, UserData>.Instance.GetOne<UserSetting>()
            ?? _defaultSetting ?? (_defaultSetting = new UserSetting());
    }

    /// <summary>
    /// Stores the record as changed in place by the caller.
    /// </summary>
    public void UpdateSetting()
    {
        UpdateSetting(null);
    }

    /// <summary>
    /// Changes the record and stores it.
    /// </summary>
    public void UpdateSetting(Action<UserSetting> onUpdate)
    {
        var setting = GetSetting();
        ActionUtil.Execute(onUpdate, setting);
        DataService<long, UserData>.Instance.Put(setting, null);
    }
}
