/*
 * Plays all game audio through one long-lived object: the first instance to wake becomes the
 * shared Instance and survives scene loads, and later ones destroy themselves. Sound effects play
 * on a fixed pool of ten AudioSources and music on one separate source. Clips come from ".ab"
 * asset bundles or plain WWW requests, always after a download check against master resource data,
 * and sound clips are cached by URI. Music loads are checked against _musicUri so only the most
 * recently requested track ever plays. Volume and pitch live in exposed mixer parameters, with
 * volume stored in decibels.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;
using UnityEngine.Networking;
using System.Collections.Generic;

[RequireComponent(typeof(AudioListener))]
public class AudioManager : MonoBehaviour, IAudioManager
{
    /// <summary>
    /// Mute flag for effects; while set, new sounds start at volume 0 even though they still play
    /// and still fire their callbacks.
    /// </summary>
    bool _soundOff = false;

    bool _musicOff = false;

    /// <summary>
    /// Set by the first Awake; until then Instance returns null.
    /// </summary>
    static IAudioManager _instance = null;

    #region Properties
    public static IAudioManager Instance => _instance;

    public AudioMixer Mixer;

    public AudioMixerGroup SoundMixerGroup;

    public AudioMixerGroup MusicMixerGroup;

    /// <summary>
    /// Output group used when a sound is played with a positive duck value, together with the
    /// mixer's "DuckValue" parameter.
    /// </summary>
    public AudioMixerGroup DuckSoundMixerGroup;

    /// <summary>
    /// Looked up by Key with the first match winning; clips listed here are left running by
    /// PauseAllSound.
    /// </summary>
    public List<LocalAudioClip> LocalSound = new List<LocalAudioClip>();

    public List<LocalAudioClip> LocalMusic = new List<LocalAudioClip>();

    /// <summary>
    /// Built in Awake with ten sources; a sound plays only if one of them is idle and not held
    /// paused.
    /// </summary>
    AudioSource[] _soundAudioSources;

    AudioSource _musicAudioSource;

    /// <summary>
    /// URI of the most recently requested music; async loads compare against it to drop results
    /// that arrive after another track was requested. Empty after StopMusic.
    /// </summary>
    string _musicUri;

    /// <summary>
    /// Kept so a track that finishes loading while music is paused starts paused.
    /// </summary>
    bool _isPauseMusic = false;

    /// <summary>
    /// Last volume given to PlayAudioClipMusic, restored when MusicOff is cleared.
    /// </summary>
    float _musicVolume = 1f;

    /// <summary>
    /// Sources paused by PauseAllSound, excluded from reuse so a new sound cannot replace a paused
    /// clip; emptied by StopAllSound and UnPauseAllSound.
    /// </summary>
    readonly HashSet<AudioSource> _pausedSoundSources = new HashSet<AudioSource>();

    Action _onResume;

    /// <summary>
    /// Clips are stored and looked up with their URI as the key.
    /// </summary>
    readonly SoundCache _soundCache = new SoundCache(50);

    /// <summary>
    /// Linear 0..1 view of the mixer's "SoundVolume" decibel parameter, converted through
    /// AudioUtil.
    /// </summary>
    public float SoundVolume
    {
        get => GetVolume("SoundVolume");
        set => SetVolume("SoundVolume", value);
    }

    public float MusicVolume
    {
        get => GetVolume("MusicVolume");
        set => SetVolume("MusicVolume", value);
    }

    public bool SoundOff
    {
        get => _soundOff;
        set
        {
            // Writes every pooled source, idle or not; unmuting sets 1, not the volume each sound
            // was started with. The pool must already exist, so this cannot be set before Awake.
            _soundOff = value;
            float volume = _soundOff ? 0f : 1f;
            foreach (AudioSource source in _soundAudioSources)
            {
                source.volume = volume;
            }
        }
    }

    public bool MusicOff
    {
        get => _musicOff;
        set
        {
            _musicOff = value;
            // Unmuting restores the last track volume rather than 1.
            float volume = _musicOff ? 0f : _musicVolume;
            _musicAudioSource.volume = volume;
        }
    }
    #endregion //Properties

    void Awake()
    {
        // Only the first manager keeps its components; the pool and music source are built here,
        // so every other member depends on Awake having run.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);

            _soundAudioSources = new AudioSource[10];
            for (int i = 0; i < _soundAudioSources.Length; i++)
            {
                _soundAudioSources[i] = AddAudioSource(SoundMixerGroup);
            }
            _musicAudioSource = AddAudioSource(MusicMixerGroup);
        }
        else
        {
            // A duplicate manager removes its whole GameObject at once, along with its own
            // AudioListener.
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// On pause, music is muted and a restore closure stored; on resume that closure is handed to
    /// ActionUtil.ExecuteOnce. Sound effects are not affected.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Captured before muting, so if music was already off, resuming leaves it off.
            bool saveState = MusicOff;
            MusicOff = true;
            _onResume = () =>
            {
                MusicOff = saveState;
            };
        }
        else
        {
            ActionUtil.ExecuteOnce(ref _onResume);
        }
    }

    /// <summary>
    /// Returns the first source that is neither playing nor held paused, or null when none
    /// qualifies, in which case PlaySound drops the request silently.
    /// </summary>
    AudioSource AvailableSoundAudioSource()
    {
        for (int i = 0; i < _soundAudioSources.Length; i++)
        {
            if (_soundAudioSources[i].isPlaying == false && _pausedSoundSources.Contains(_soundAudioSources[i]) == false)
            {
                return _soundAudioSources[i];
            }
        }
        return null;
    }

    AudioSource AddAudioSource(AudioMixerGroup mixerGroup)
    {
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.outputAudioMixerGroup = mixerGroup;
        audioSource.playOnAwake = false;
        return audioSource;
    }

    void LoadSound(long id, string uri, Action<AudioClip> onSuccess, Action<string> onError)
    {
        LoadAudio(id, uri, onSuccess, onError, false);
    }

    /// <summary>
    /// Every load first passes the resource id to CheckDownloadFile; only its continuation starts
    /// the actual fetch. isMusic turns on the stale-track check.
    /// </summary>
    void LoadAudio(long id, string uri, Action<AudioClip> onSuccess, Action<string> onError, bool isMusic)
    {
        CheckDownloadFile(id, () =>
        {
            LoadAudioInternal(uri, onSuccess, onError, isMusic);
        });
    }

    void LoadAudioInternal(string uri, Action<AudioClip> onSuccess, Action<string> onError, bool isMusic)
    {
        // ".ab" URIs are fetched as asset bundles and the clip extracted from them; any other URI
        // is fetched with a WWW request.
        if (uri.EndsWith(".ab"))
        {
            WebUtil.GetUnityWebRequest(UnityWebRequestType.AssetBundle, uri, (UnityWebRequest request) =>
            {
                AssetBundle assetBundle = WebUtil.GetAssetBundle(request);
                if (assetBundle != null)
                {
                    if (isMusic)
                    {
                        // If another track was requested while this bundle downloaded, the bundle
                        // is unloaded together with its assets and no callback runs.
                        if (_musicUri == uri)
                        {
                            StartCoroutine(LoadAudioClipCo(uri, assetBundle, onSuccess, onError));
                        }
                        else
                        {
                            UnloadAssetBundle(assetBundle, true);
                        }
                    }
                    else
                    {
                        StartCoroutine(LoadAudioClipCo(uri, assetBundle, onSuccess, onError));
                    }
                }
                else
                {
                    onError.Execute($"Asset bundle null: {uri}");
                }
            }, (string error) =>
            {
                onError.Execute($"Fail to load asset bundle: {uri}");
            });
        }
        else
        {
            LoadAudioClipByWww(uri, (AudioClip audioClip) =>
            {
                if (isMusic)
                {
                    if (_musicUri == uri)
                    {
                        CallbackAudioClip(uri, audioClip, onSuccess, onError);
                    }
                    else
                    {
                        // Stale music clip is destroyed and neither callback runs.
                        DestroyAudioClip(audioClip);
                    }
                }
                else
                {
                    CallbackAudioClip(uri, audioClip, onSuccess, onError);
                }
            }, onError);
        }
    }

    void LoadAudioClipByWww(string uri, Action<AudioClip> onSuccess, Action<string> onError)
    {
        WebUtil.GetWwwRequest(uri, (WWW request) =>
        {
            // Requests a clip that is neither 3D nor streamed.
            AudioClip audioClip = request.GetAudioClip(false, false);
            CallbackAudioClip(uri, audioClip, onSuccess, onError);
        }, (string error) =>
        {
            onError.Execute($"Fail to load audio clip: {uri}");
        });
    }

    IEnumerator LoadAudioClipCo(string uri, AssetBundle assetBundle, Action<AudioClip> onSuccess, Action<string> onError)
    {
        if (assetBundle != null)
        {
            var request = assetBundle.LoadAllAssetsAsync<AudioClip>();
            yield return request;
            // Only the single asset property of the request is read.
            AudioClip audioClip = request.asset as AudioClip;
            // Unloading with false releases the bundle but keeps the extracted clip usable.
            UnloadAssetBundle(assetBundle, false);

            if (audioClip != null)
            {
                onSuccess.Execute(audioClip);
            }
            else
            {
                onError.Execute($"Fail to load audio clip (ab): {uri}");
            }
        }
        else
        {
            onError.Execute($"Fail to load audio clip (invalid asset bundle): {uri}");
        }
    }

    void CallbackAudioClip(string uri, AudioClip audioClip, Action<AudioClip> onSuccess, Action<string> onError)
    {
        if (audioClip != null)
        {
            onSuccess.Execute(audioClip);
        }
        else
        {
            onError.Execute($"Fail to load audio clip: {uri}");
        }
    }

    void PlaySound(AudioClip audioClip, Action onSuccess)
    {
        PlaySound(audioClip, 1f, false, 0f, onSuccess);
    }

    /// <summary>
    /// Does nothing when the clip is null or no pooled source is free. Example: volume 0.8 with
    /// SoundOff set still plays, at volume 0.
    /// </summary>
    void PlaySound(AudioClip audioClip, float volume, bool loop, float duckValue, Action onSuccess)
    {
        if (audioClip != null)
        {
            AudioSource audioSource = AvailableSoundAudioSource();
            if (audioSource != null)
            {
                audioSource.clip = audioClip;
                audioSource.volume = _soundOff ? 0f : volume;
                audioSource.loop = loop;
                audioSource.Play();
                // The output group is reassigned on every play, so a source last used for ducking
                // returns to SoundMixerGroup when next played unducked. Example: duckValue 0.25
                // sets "DuckValue" to -60 dB.
                if (duckValue > 0f)
                {
                    audioSource.outputAudioMixerGroup = DuckSoundMixerGroup;
                    Mixer.SetFloat("DuckValue", AudioUtil.DuckToDb(duckValue));
                }
                else
                {
                    audioSource.outputAudioMixerGroup = SoundMixerGroup;
                }

                if (onSuccess != null)
                {
                    // The callback is timed from clip length alone and is not tied to the source's
                    // later state.
                    StartCoroutine(DelayCallback(audioClip.length, onSuccess));
                }
            }
        }
    }

    IEnumerator DelayCallback(float delay, Action callback)
    {
        yield return new WaitForSeconds(delay);
        callback.Execute();
    }

    #region IAudioManager implement
    /// <summary>
    /// Preloads into the cache under the URI; unlike the play path it does not check whether the
    /// cache is full. Errors get the id appended.
    /// </summary>
    public void LoadSound(long id, string uri, Action onSuccess, Action<string> onError)
    {
        string key = uri;
        LoadSound(id, uri, (AudioClip audioClip) =>
        {
            _soundCache.Put(key, audioClip);
            onSuccess.Execute();
        }, (string error) =>
        {
            onError.Execute(error + " Id " + id);
        });
    }

    /// <summary>
    /// A cache hit plays at once; a miss loads, makes room if the cache reports full, stores the
    /// clip and then plays it. Load errors are only logged.
    /// </summary>
    public void PlaySound(long id, string uri, float volume, bool loop, float duckValue, Action onSuccess = null)
    {
        string key = uri;
        AudioClip result = _soundCache.Get(key);

        if (result != null)
        {
            PlaySound(result, volume, loop, duckValue, onSuccess);
        }
        else
        {
            LoadSound(id, uri, (AudioClip clip) =>
            {
                if (_soundCache.IsFull())
                {
                    // ClearCache drops every cached clip not currently playing, not just one
                    // entry.
                    ClearCache(_soundCache.Cache);
                }
                _soundCache.Put(key, clip);
                PlaySound(clip, volume, loop, duckValue, onSuccess);
            }, (string error) =>
            {
                Debug.Log(error + " Id " + id);
            });
        }
    }

    /// <summary>
    /// With a master resource for the id, AssetManager decides when next runs; without one, next
    /// runs at once.
    /// </summary>
    void CheckDownloadFile(long id, Action next)
    {
        MasterResource resource = DataService<long, MasterData>.Instance.Get<MasterResource>(id);
        if (resource != null)
        {
            AssetManager.CheckDownloadFile(resource, next);
        }
        else
        {
            next.Execute();
        }
    }

    public void PlayLocalSound(string key)
    {
        AudioClip audioClip = GetLocalSound(key);
        if (audioClip != null)
        {
            PlaySound(audioClip, null);
        }
    }

    /// <summary>
    /// Acts only if a clip is cached under this URI, then stops every source playing it.
    /// </summary>
    public void StopSound(string uri)
    {
        AudioClip result = _soundCache.Get(uri);
        if (result != null)
        {
            StopSound(result);
        }
    }

    AudioClip GetLocalSound(string key)
    {
        foreach (LocalAudioClip localAudioClip in LocalSound)
        {
            if (localAudioClip.Key == key)
            {
                return localAudioClip.AudioClip;
            }
        }
        return null;
    }

    public void StopAllSound()
    {
        foreach (AudioSource audioSource in _soundAudioSources)
        {
            audioSource.Stop();
        }
        _pausedSoundSources.Clear();
    }

    public void PauseAllSound()
    {
        HashSet<AudioClip> localAudios = new HashSet<AudioClip>();
        foreach (LocalAudioClip localAudioClip in LocalSound)
        {
            localAudios.Add(localAudioClip.AudioClip);
        }

        foreach (AudioSource audioSource in _soundAudioSources)
        {
            AudioClip clip = audioSource.clip;
            if (audioSource.isPlaying && localAudios.Contains(clip) == false)
            {
                audioSource.Pause();
                _pausedSoundSources.Add(audioSource);
            }
        }
    }

    /// <summary>
    /// UnPause is called on every source, not only those in the paused set.
    /// </summary>
    public void UnPauseAllSound()
    {
        foreach (AudioSource audioSource in _soundAudioSources)
        {
            audioSource.UnPause();
        }
        _pausedSoundSources.Clear();
    }

    public void ClearCacheSound()
    {
        ClearCache(_soundCache.Cache);
    }

    /// <summary>
    /// Requesting the current URI again does nothing, so a playing track is not restarted.
    /// Otherwise music stops, the new URI is recorded before the async load, and the callback plays
    /// only if that URI is still current.
    /// </summary>
    public void PlayMusic(MusicInfo musicInfo)
    {
        if (_musicUri != musicInfo.Uri)
        {
            StopMusic();
            _musicUri = musicInfo.Uri;
            LoadAudio(musicInfo.Id, musicInfo.Uri, (AudioClip audioClip) =>
            {
                if (musicInfo.Uri == _musicUri)
                {
                    PlayAudioClipMusic(audioClip, musicInfo.Volume, musicInfo.Loop);
                }
            }, (string error) =>
            {
                Debug.LogError(error + " Id " + musicInfo.Id);
            }, true);
        }
    }

    /// <summary>
    /// Local music stops the current track, which empties _musicUri, and plays looped at volume 1.
    /// </summary>
    public void PlayLocalMusic(string key)
    {
        foreach (LocalAudioClip localAudioClip in LocalMusic)
        {
            if (localAudioClip.Key == key)
            {
                PlayMusic(localAudioClip.AudioClip, 1f, true);
                return;
            }
        }
    }

    public void StopMusic()
    {
        // Resets the extension's id, so GetCurrentMusicId reads 0 after any stop.
        AudioManagerExtension.CurrentMusicId = 0;

        _musicAudioSource.Stop();
        // Only URI-loaded clips are destroyed; local music leaves _musicUri empty, so LocalMusic
        // clips are kept.
        if (string.IsNullOrEmpty(_musicUri) == false && _musicAudioSource.clip != null)
        {
            DestroyAudioClip(_musicAudioSource.clip);
        }
        _musicAudioSource.clip = null;
        _musicUri = string.Empty;
    }

    public void PauseMusic()
    {
        _musicAudioSource.Pause();
        _isPauseMusic = true;
    }

    public void UnPauseMusic()
    {
        _musicAudioSource.UnPause();
        _isPauseMusic = false;
    }
    #endregion //IAudioManager implement

    void PlayMusic(AudioClip audioClip, float volume, bool loop)
    {
        StopMusic();
        PlayAudioClipMusic(audioClip, volume, loop);
    }

    void PlayAudioClipMusic(AudioClip audioClip, float volume, bool loop)
    {
        _musicAudioSource.clip = audioClip;
        _musicVolume = volume;
        _musicAudioSource.volume = _musicOff ? 0f : volume;
        _musicAudioSource.loop = loop;
        _musicAudioSource.Play();
        // The pause state carries across track changes until UnPauseMusic.
        if (_isPauseMusic)
        {
            _musicAudioSource.Pause();
        }
    }

    /// <summary>
    /// Keys are collected first so the dictionary is not changed while it is being enumerated.
    /// </summary>
    void ClearCache(Dictionary<string, AudioClip> dict)
    {
        HashSet<string> listCanDestroy = GetListCanDestroy(dict);
        foreach (string key in listCanDestroy)
        {
            DestroyCache(dict, key);
        }
    }

    /// <summary>
    /// Removes the entry only when its clip is not currently playing.
    /// </summary>
    public void ClearCacheByUri(string uri)
    {
        Dictionary<string, AudioClip> dict = _soundCache.Cache;
        HashSet<string> listCanDestroy = GetListCanDestroy(dict);
        if (listCanDestroy.Contains(uri))
        {
            DestroyCache(dict, uri);
        }
    }

    void DestroyCache(Dictionary<string, AudioClip> cache, string key)
    {
        if (cache.ContainsKey(key))
        {
            AudioClip audioclip = cache[key];
            cache.Remove(key);
            DestroyAudioClip(audioclip);
        }
    }

    /// <summary>
    /// A key qualifies when no pooled source is playing its clip; paused sources report isPlaying
    /// false, so their clips qualify too.
    /// </summary>
    HashSet<string> GetListCanDestroy(Dictionary<string, AudioClip> dict)
    {
        HashSet<string> keys = new HashSet<string>();
        foreach (KeyValuePair<string, AudioClip> item in dict)
        {
            bool canDestroy = true;
            for (int i = 0; i < _soundAudioSources.Length; i++)
            {
                AudioSource audioSource = _soundAudioSources[i];
                if (audioSource.isPlaying && audioSource.clip == item.Value)
                {
                    canDestroy = false;
                }
            }
            if (canDestroy)
            {
                keys.Add(item.Key);
            }
        }
        return keys;
    }

    void StopSound(AudioClip audioClip)
    {
        foreach (AudioSource audioSource in _soundAudioSources)
        {
            if (audioSource.isPlaying && audioSource.clip == audioClip)
            {
                audioSource.Stop();
            }
        }
    }

    /// <summary>
    /// Returns 1 when the parameter cannot be read. Example: -6.02 dB becomes 0.5.
    /// </summary>
    float GetVolume(string key)
    {
        float volume = 0f;
        bool result = Mixer.GetFloat(key, out volume);
        if (result)
        {
            float newVolume = AudioUtil.DbToVolume(volume);
            return Mathf.Clamp01(newVolume);
        }
        return 1f;
    }

    /// <summary>
    /// Input is clamped to 0..1; 0 maps to -80 dB through VolumeToDb's floor.
    /// </summary>
    void SetVolume(string key, float volume)
    {
        float newVolume = AudioUtil.VolumeToDb(Mathf.Clamp01(volume));
        Mixer.SetFloat(key, newVolume);
    }

    /// <summary>
    /// Null bundles are skipped, and any exception from Unload is caught and ignored.
    /// </summary>
    void UnloadAssetBundle(AssetBundle assetBundle, bool unloadAllLoadedObjects)
    {
        if (assetBundle == null)
        {
            return;
        }

        try
        {
            assetBundle.Unload(unloadAllLoadedObjects);
        }
        catch
        {

        }
    }

    void DestroyAudioClip(AudioClip audioClip)
    {
        if (audioClip != null)
        {
            // Passing true lets DestroyImmediate destroy asset objects as well.
            DestroyImmediate(audioClip, true);
        }
    }

    #region Extend

    public float SoundPitch
    {
        get => GetPitch("SoundPitch");
        set => SetPitch("SoundPitch", value);
    }

    /// <summary>
    /// Returns the raw mixer value with no decibel conversion, or 1 when the parameter cannot be
    /// read.
    /// </summary>
    float GetPitch(string key)
    {
        float defaultPitch = 1;
        bool result = Mixer.GetFloat(key, out float pitch);
        if (result)
        {
            return pitch;
        }
        return defaultPitch;
    }

    void SetPitch(string key, float pitch)
    {
        Mixer.SetFloat(key, pitch);
    }
    #endregion //Extend
}
