/*
 * Holds a named set of on/off flags, one per status bar item, plus two shared presets, a lookup of
 * a flag by item type, and a copy of every value from another setting. Each preset is built on its
 * first read and that same instance is returned every time afterward, so changing a preset's
 * properties changes it for every later caller. Copying a preset into a separate instance with
 * ApplySetitng keeps the preset unchanged.
 */
using System;

public class StatusBarSetting : BaseModel
{
  private static StatusBarSetting _statusBarDefault;
  private static StatusBarSetting _statusBarHome;

  public string Name { get; set; }
  public Boolean Back { get; set; }
  public Boolean Title { get; set; }
  public Boolean CommonStamina { get; set; }
  public Boolean ArenaStamina { get; set; }
  public Boolean Ruby { get; set; }
  public Boolean Gold { get; set; }
  public Boolean Topaz { get; set; }
  public Boolean Honor { get; set; }
  public Boolean CastleRushPoint { get; set; }
  public Boolean DungeonCommonPoint { get; set; }
  public Boolean Chat { get; set; }
  public Boolean Settings { get; set; }
  public Boolean UserInfo { get; set; }
  public Boolean TimeManager { get; set; }

  public static StatusBarSetting StatusBarDefault
  {
    get
    {
      // The null check makes the preset get built only once; later reads skip the initializer and
      // return the cached object.
      if (_statusBarDefault == null)
      {
        _statusBarDefault = new StatusBarSetting
        {
          Name = string.Empty,
          Back = true,
          Title = false,
          CommonStamina = true,
          ArenaStamina = false,
          Ruby = true,
          Gold = true,
          Topaz = true,
          Honor = false,
          CastleRushPoint = false,
          DungeonCommonPoint = false,
          Chat = true,
          Settings = true,
          UserInfo = false,
          TimeManager = false
        };
      }

      return _statusBarDefault;
    }
  }

  /// <summary>
  /// This preset matches StatusBarDefault except that Back is off and UserInfo and TimeManager are
  /// on.
  /// </summary>
  public static StatusBarSetting StatusBarHome
  {
    get
    {
      if (_statusBarHome == null)
      {
        _statusBarHome = new StatusBarSetting
        {
          Name = string.Empty,
          Back = false,
          Title = false,
          CommonStamina = true,
          ArenaStamina = false,
          Ruby = true,
          Gold = true,
          Topaz = true,
          Honor = false,
          CastleRushPoint = false,
          DungeonCommonPoint = false,
          Chat = true,
          Settings = true,
          UserInfo = true,
          TimeManager = true,
        };
      }
      return _statusBarHome;
    }
  }

  /// <summary>
  /// Returns true if any of the eleven flags from Back through Chat is set. Settings, UserInfo and
  /// TimeManager are not checked, so a setting with only those three on, such as Settings = true
  /// and all else false, returns false.
  /// </summary>
  public bool NonEmpty()
  {
    return Back
           || Title
           || CommonStamina
           || ArenaStamina
           || Ruby
           || Gold
           || Topaz
           || Honor
           || CastleRushPoint
           || DungeonCommonPoint
           || Chat;
  }

  /// <summary>
  /// Each listed enum member returns its matching property; any other value falls through to false.
  /// </summary>
  public bool GetValue(StatusBarItemType type)
  {
    switch (type)
    {
      case StatusBarItemType.Back: return Back;
      case StatusBarItemType.Title: return Title;
      case StatusBarItemType.CommonStamina: return CommonStamina;
      case StatusBarItemType.ArenaStamina: return ArenaStamina;
      case StatusBarItemType.Ruby: return Ruby;
      case StatusBarItemType.Gold: return Gold;
      case StatusBarItemType.Topaz: return Topaz;
      case StatusBarItemType.Honor: return Honor;
      case StatusBarItemType.CastleRushPoint: return CastleRushPoint;
      case StatusBarItemType.DungeonCommonPoint: return DungeonCommonPoint;
      case StatusBarItemType.Chat: return Chat;
      case StatusBarItemType.Settings: return Settings;
      case StatusBarItemType.UserInfo: return UserInfo;
      case StatusBarItemType.TimeManager: return TimeManager;
    }
    return false;
  }

  /// <summary>
  /// Overwrites Name and all fourteen flags with the values from setting. A null argument throws
  /// NullReferenceException on the first read.
  /// </summary>
  public void ApplySetitng(StatusBarSetting setting)
  {
    Name = setting.Name;
    Back = setting.Back;
    Title = setting.Title;
    CommonStamina = setting.CommonStamina;
    ArenaStamina = setting.ArenaStamina;
    Ruby = setting.Ruby;
    Gold = setting.Gold;
    Topaz = setting.Topaz;
    Honor = setting.Honor;
    CastleRushPoint = setting.CastleRushPoint;
    DungeonCommonPoint = setting.DungeonCommonPoint;
    Chat = setting.Chat;
    Settings = setting.Settings;
    UserInfo = setting.UserInfo;
    TimeManager = setting.TimeManager;
  }
}
