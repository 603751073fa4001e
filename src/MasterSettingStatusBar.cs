/*
 * Finds status bar settings by name, using a dictionary built from StatusBarSettings on the first
 * GetSetting call. ResetCache discards the dictionary so the next call rebuilds it.
 */
using System.Collections.Generic;

public class MasterSettingStatusBar : MasterModel
{
    private Dictionary<string, StatusBarSetting> _settingCache;

    public MasterSettingStatusBar()
    {
    }

    public List<StatusBarSetting> StatusBarSettings { get; set; }

    public override void ResetCache()
    {
        base.ResetCache();
        _settingCache = null;
    }

    public StatusBarSetting GetSetting(string key)
    {
        if (_settingCache == null)
        {
            _settingCache = new Dictionary<string, StatusBarSetting>();
            foreach (var item in StatusBarSettings)
            {
                _settingCache.Add(item.Name, item);
            }
        }

        // An unknown key gives null rather than an exception.
        if (_settingCache.ContainsKey(key))
            return _settingCache[key];

        return null;
    }
}
