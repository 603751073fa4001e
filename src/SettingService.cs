using System;
using UnityEngine;

/// <summary>
/// The player's settings. Audio settings live in PlayerPrefs, so they apply on the title screen
/// before the data store is open; the rest is the user's UserSetting record in the data store.
/// Volumes are steps from 0 to MaxVolume.
/// </summary>
public class SettingService : Service<SettingService>
{
    private const int MaxVolume = 10;
    private const string MusicVolumeKey = "MusicVolume";
    private const string SoundVolumeKey = "SoundVolume";
    private const string MusicOffKey = "MusicOff";
    private const string SoundOffKey = "SoundOff";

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
    }

    /// <summary>
    /// The stored record, or a new one with the defaults until one is stored.
    /// </summary>
    public UserSetting GetSetting()
    {
        return DataService<long, UserData>.Instance.GetOne<UserSetting>() ?? new UserSetting();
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
