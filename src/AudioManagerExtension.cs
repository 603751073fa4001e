/*
 * Adds id- and key-based entry points on top of IAudioManager: each looks up a MasterResource or
 * MasterSettingResource in DataService, turns it into a URI and a volume, and forwards to the
 * manager's URI-based calls. Static fields remember the current music, system voice and voice ids
 * so that starting a new one can stop the previous. Several methods call through
 * AudioManager.Instance instead of the instance they extend.
 */
using System;
using System.IO;
using UnityEngine;

public static class AudioManagerExtension
{
    /// <summary>
    /// Set by PlayMusic(long) and reset to 0 by AudioManager.StopMusic.
    /// </summary>
    public static long CurrentMusicId;

    /// <summary>
    /// Ids of the last system voice and voice started; 0 means none is tracked.
    /// </summary>
    static long _currentSystemVoice;
    static long _currentVoice;

    public static long GetCurrentMusicId(this IAudioManager audioManager)
    {
        return CurrentMusicId;
    }

    /// <summary>
    /// A missing resource is reported through onError, which may be null here.
    /// </summary>
    public static void LoadSound(this IAudioManager audioManager, long resourceId, Action onSuccess = null, Action<string> onError = null)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            audioManager.LoadSound(resourceId, resource.UriPath, onSuccess, onError);
        }
        else
        {
            onError?.Invoke("miss sound id " + resourceId);
        }
    }

    /// <summary>
    /// A missing resource is ignored; plays once with no ducking.
    /// </summary>
    public static void PlaySound(this IAudioManager audioManager, long resourceId, Action onSuccess = null)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            audioManager.PlaySound(resourceId, resource.UriPath, GetVolume(resource), false, 0f, onSuccess);
        }
    }

    /// <summary>
    /// Reads Volume as a percentage: 80 gives 0.8, 150 gives 1, negative gives 0.
    /// </summary>
    static float GetVolume(MasterResource resource)
    {
        if (resource != null)
        {
            return Mathf.Clamp01(resource.Volume / 100f);
        }
        return 1f;
    }

    /// <summary>
    /// Plays only when UriPath parses as an absolute URI whose local path exists on disk; a
    /// relative or malformed path makes new Uri throw.
    /// </summary>
    public static void PlayStoryVoice(this IAudioManager audioManager, long resourceId, Action onSuccess = null)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            string uriPath = resource.UriPath;
            if (!string.IsNullOrEmpty(uriPath))
            {
                Uri uri = new Uri(uriPath);
                if (File.Exists(uri.LocalPath))
                {
                    audioManager.PlaySound(resourceId, resource.UriPath, GetVolume(resource), false, 0, onSuccess);
                }
            }
        }
    }

    public static void PlaySound(this IAudioManager audioManager, long resourceId, bool loop)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            audioManager.PlaySound(resourceId, resource.UriPath, GetVolume(resource), loop, 0f);
        }
    }

    public static void PlaySound(this IAudioManager audioManager, long resourceId, float duckValue, Action onSuccess = null)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            audioManager.PlaySound(resourceId, resource.UriPath, GetVolume(resource), false, duckValue, onSuccess);
        }
    }

    #region Music
    public static void PlayMusic(this IAudioManager audioManager, long resourceId)
    {
        MusicInfo musicInfo = GetMusicInfo(resourceId);
        if (musicInfo != null)
        {
            audioManager.PlayMusic(musicInfo);
            // Set after the call because the manager's StopMusic resets it to 0.
            CurrentMusicId = resourceId;
        }
    }

    static MusicInfo GetMusicInfo(long resourceId)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(resourceId);
        if (resource != null)
        {
            // Loop is left unassigned here.
            MusicInfo musicInfo = new MusicInfo()
            {
                Uri = resource.UriPath,
                Id = resourceId,
                Volume = GetVolume(resource),
            };
            return musicInfo;
        }
        return null;
    }

    /// <summary>
    /// Returns the first Sounds entry whose Key equals key or key with "_AB" appended, or 0 when
    /// none matches.
    /// </summary>
    static long GetMusicByKey(string key)
    {
        MasterSettingResource masterSettingResource = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
        if (masterSettingResource != null)
        {
            if (masterSettingResource.Sounds != null)
            {
                foreach (SoundSetting soundSetting in masterSettingResource.Sounds)
                {
                    if (soundSetting.Key == key || soundSetting.Key == key + "_AB")
                    {
                        return soundSetting.Sound;
                    }
                }
            }
        }
        return 0;
    }

    public static void PlayMusicByKey(this IAudioManager audioManager, string key)
    {
        long musicId = GetMusicByKey(key);
        // Ids of 0 or less mean no match and are ignored.
        if (musicId > 0)
        {
            AudioManager.Instance.PlayMusic(musicId);
        }
    }
    #endregion //Music

    #region SoundEffect
    public static void PlaySoundEffectByKey(this IAudioManager audioManager, string key, Action onSuccess = null)
    {
        long soundId = GetSoundEffectByKey(key);
        if (soundId > 0)
        {
            AudioManager.Instance.PlaySound(soundId, onSuccess);
        }
    }

    public static void PlaySoundEffectByKey(this IAudioManager audioManager, string key, float duckValue, Action onSuccess = null)
    {
        long soundId = GetSoundEffectByKey(key);
        if (soundId > 0)
        {
            AudioManager.Instance.PlaySound(soundId, duckValue, onSuccess);
        }
    }

    /// <summary>
    /// Same lookup as the music one but over SoundEffects, with exact key matching only.
    /// </summary>
    public static long GetSoundEffectByKey(string key)
    {
        MasterSettingResource masterSettingResource = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
        if (masterSettingResource != null)
        {
            if (masterSettingResource.SoundEffects != null)
            {
                foreach (SoundSetting soundSetting in masterSettingResource.SoundEffects)
                {
                    if (soundSetting.Key == key)
                    {
                        return soundSetting.Sound;
                    }
                }
            }
        }
        return 0;
    }

    public static void StopSoundEffectByKey(this IAudioManager audioManager, string key)
    {
        long soundId = GetSoundEffectByKey(key);
        // No id check here; an unmatched key passes 0 on to StopSound.
        AudioManager.Instance.StopSound(soundId);
    }

    /// <summary>
    /// Stops only if the resource's clip is currently cached.
    /// </summary>
    public static void StopSound(this IAudioManager audioManager, long soundId)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(soundId);
        if (resource != null)
        {
            audioManager.StopSound(resource.UriPath);
        }
    }
    #endregion //SoundEffect

    public static long GetSystemVoice(string key)
    {
        MasterSettingResource masterSettingResource = DataService<long, MasterData>.Instance.GetOne<MasterSettingResource>();
        if (masterSettingResource != null)
        {
            if (masterSettingResource.SystemVoices != null)
            {
                foreach (SoundSetting soundSetting in masterSettingResource.SystemVoices)
                {
                    if (soundSetting.Key == key)
                    {
                        return soundSetting.Sound;
                    }
                }
            }
        }
        return 0;
    }

    public static void PlaySystemVoice(this IAudioManager audioManager, string key)
    {
        audioManager.PlaySystemVoice(GetSystemVoice(key));
    }

    public static void PlaySystemVoice(this IAudioManager audioManager, long soundId)
    {
        // Stops the previous system voice first, so at most one is tracked.
        if (soundId > 0)
        {
            AudioManager.Instance.StopCurrentSystemVoice();
            _currentSystemVoice = soundId;
            AudioManager.Instance.PlaySound(soundId, null);
        }
    }

    public static void PlayRandomSystemVoice(this IAudioManager audioManager, string[] keys)
    {
        // Random.Range with int arguments excludes the upper bound, so every key can be chosen.
        audioManager.PlaySystemVoice(keys[UnityEngine.Random.Range(0, keys.Length)]);
    }

    public static void StopCurrentSystemVoice(this IAudioManager audioManager)
    {
        if (_currentSystemVoice > 0)
        {
            AudioManager.Instance.StopSound(_currentSystemVoice);
            _currentSystemVoice = 0;
        }
    }

    /// <summary>
    /// Uses its own tracking slot, separate from system voices.
    /// </summary>
    public static void PlayVoice(this IAudioManager audioManager, long voice)
    {
        if (voice > 0)
        {
            AudioManager.Instance.StopCurrentVoice();
            _currentVoice = voice;
            AudioManager.Instance.PlaySound(_currentVoice, null);
        }
    }

    public static void StopCurrentVoice(this IAudioManager audioManager)
    {
        if (_currentVoice > 0)
        {
            AudioManager.Instance.StopSound(_currentVoice);
            _currentVoice = 0;
        }
    }

    public static void ClearCacheById(this IAudioManager audioManager, long id)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(id);
        if (resource != null)
        {
            audioManager.ClearCacheByUri(resource.UriPath);
        }
    }
}
