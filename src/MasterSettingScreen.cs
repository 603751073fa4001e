/*
 * Maps setting names to background ids for screens and characters. On first call, GetBackground
 * and GetCharacter each build a dictionary keyed by name, and both return 0 for an absent name.
 * Default wraps GetBackground("Default") and remembers a nonzero answer. ResetCache clears all
 * three, so they are rebuilt from the current lists.
 */
using System.Collections.Generic;

public class MasterSettingScreen : MasterModel
{
    public long _default;
    private Dictionary<string, ScreenSetting> _screenCache;
    private Dictionary<string, ScreenSetting> _characterCache;

    public MasterSettingScreen()
    {
    }

    public List<ScreenSetting> ScreenSettings { get; set; }
    public List<ScreenSetting> CharacterSettings { get; set; }

    public override void ResetCache()
    {
        base.ResetCache();
        _screenCache = null;
        _characterCache = null;
        _default = 0;
    }

    /// <summary>
    /// 0 also means "not yet looked up", so when there is no "Default" entry the lookup repeats on
    /// every read.
    /// </summary>
    public long Default
    {
        get
        {
            if (_default == 0)
                _default = GetBackground("Default");
            return _default;
        }
    }

    public long GetBackground(string name)
    {
        if (_screenCache == null)
        {
            _screenCache = new Dictionary<string, ScreenSetting>();
            foreach (var item in ScreenSettings)
            {
                // Dictionary.Add throws ArgumentException on a repeated Name, so names must be
                // unique within each list; the same holds for CharacterSettings.
                _screenCache.Add(item.Name, item);
            }
        }

        _screenCache.TryGetValue(name, out ScreenSetting s);

        if (s != null)
            return s.Background;

        return 0;
    }

    public long GetCharacter(string name)
    {
        if (_characterCache == null)
        {
            _characterCache = new Dictionary<string, ScreenSetting>();
            foreach (var item in CharacterSettings)
            {
                _characterCache.Add(item.Name, item);
            }
        }

        _characterCache.TryGetValue(name, out ScreenSetting s);

        if (s != null)
            return s.Background;

        return 0;
    }
}
