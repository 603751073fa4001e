/// <summary>
/// Declares sound and music playback, loading and caching, with volume, mute and pitch settings as
/// properties. Sounds are keyed by id and uri for loading and play, and stopped or uncached by uri
/// alone.
/// </summary>
public interface IAudioManager
{
    /// <summary>
    /// Loading reports failure through onError, which receives a string, while PlaySound has only
    /// an optional success callback.
    /// </summary>
    void LoadSound(long id, string uri, System.Action onSuccess, System.Action<string> onError);

    void PlaySound(long id, string uri, float volume, bool loop, float duckValue, System.Action onSuccess = null);

    void PlayLocalSound(string key);

    void StopSound(string uri);

    void StopAllSound();

    void PauseAllSound();

    void UnPauseAllSound();

    void ClearCacheSound();

    void ClearCacheByUri(string uri);

    void PlayMusic(MusicInfo musicInfo);

    /// <summary>
    /// Local sound and music are played by a string key instead of an id and uri.
    /// </summary>
    void PlayLocalMusic(string key);

    void StopMusic();

    void PauseMusic();

    void UnPauseMusic();

    float SoundVolume { get; set; }

    float MusicVolume { get; set; }

    bool SoundOff { get; set; }

    bool MusicOff { get; set; }

    float SoundPitch { get; set; }
}
