/*
 * Holds the state and commands of a screen built around guild and member rankings, rewards and
 * starting a battle. Eight observable single values and three collections carry the state, and
 * twelve signals carry the commands. Bind creates all of them, so every accessor and Execute
 * method needs Bind to have run first. Each Execute method pushes a new command object into its
 * signal, and only ChangeDifficulty carries an argument. FillCommands and FillProperties list the
 * same members in the order Bind creates them.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class CastleRushScreenViewModelBase : ViewModel
{

    /// <summary>
    /// Like every backing field here, this stays null until Bind, and the public wrapper setter can
    /// replace it afterwards.
    /// </summary>
    private P<int> _LastGuildRankCountProperty;

    private P<int> _MemberRankCountProperty;

    private P<bool> _HasRewardProperty;

    private P<CastleRushInfo> _InfoProperty;

    private P<bool> _IsLoadGuildRankProperty;

    private P<int> _GuildRankCountProperty;

    private P<bool> _OnLoadScreenProperty;

    private P<bool> _IsLoadGuildRankLastWeekProperty;

    /// <summary>
    /// The two guild-rank collections share an element type, but Bind creates them as separate
    /// instances, so filling one never fills the other.
    /// </summary>
    private ModelCollection<CastleRushGuildRankViewModel> _ListGuildRankLastWeek;

    private ModelCollection<CastleRushMemberRankViewModel> _ListMemberRank;

    private ModelCollection<CastleRushGuildRankViewModel> _ListGuildRank;

    /// <summary>
    /// Signal fields are null before Bind. Of the twelve, only the ChangeDifficulty command carries
    /// a payload.
    /// </summary>
    private Signal<StartBattleCommand> _StartBattle;

    private Signal<OnShowCommand> _OnShow;

    private Signal<LoadListGuildRankLastWeekCommand> _LoadListGuildRankLastWeek;

    private Signal<ChangeDifficultyCommand> _ChangeDifficulty;

    private Signal<OpenSevenKnightPointCommand> _OpenSevenKnightPoint;

    private Signal<OpenExchangeCommand> _OpenExchange;

    private Signal<LoadListGuildRankCommand> _LoadListGuildRank;

    private Signal<ChangeBattleTypeCommand> _ChangeBattleType;

    private Signal<ReceiveRewardCommand> _ReceiveReward;

    private Signal<OpenRankInfoCommand> _OpenRankInfo;

    private Signal<OpenGuildCommand> _OpenGuild;

    private Signal<ReloadInfoCommand> _ReloadInfo;

    public CastleRushScreenViewModelBase(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Wrapper accessors return the observable itself so that bindings can subscribe to it. If the
    /// setter replaces it, subscribers of the old instance do not see values written to the new
    /// one.
    /// </summary>
    public virtual P<int> LastGuildRankCountProperty
    {
        get
        {
            return _LastGuildRankCountProperty;
        }
        set
        {
            _LastGuildRankCountProperty = value;
        }
    }

    public virtual P<int> MemberRankCountProperty
    {
        get
        {
            return _MemberRankCountProperty;
        }
        set
        {
            _MemberRankCountProperty = value;
        }
    }

    public virtual P<bool> HasRewardProperty
    {
        get
        {
            return _HasRewardProperty;
        }
        set
        {
            _HasRewardProperty = value;
        }
    }

    public virtual P<CastleRushInfo> InfoProperty
    {
        get
        {
            return _InfoProperty;
        }
        set
        {
            _InfoProperty = value;
        }
    }

    public virtual P<bool> IsLoadGuildRankProperty
    {
        get
        {
            return _IsLoadGuildRankProperty;
        }
        set
        {
            _IsLoadGuildRankProperty = value;
        }
    }

    public virtual P<int> GuildRankCountProperty
    {
        get
        {
            return _GuildRankCountProperty;
        }
        set
        {
            _GuildRankCountProperty = value;
        }
    }

    public virtual P<bool> OnLoadScreenProperty
    {
        get
        {
            return _OnLoadScreenProperty;
        }
        set
        {
            _OnLoadScreenProperty = value;
        }
    }

    public virtual P<bool> IsLoadGuildRankLastWeekProperty
    {
        get
        {
            return _IsLoadGuildRankLastWeekProperty;
        }
        set
        {
            _IsLoadGuildRankLastWeekProperty = value;
        }
    }

    /// <summary>
    /// Reads and writes LastGuildRankCountProperty.Value. Nothing in this class derives it from any
    /// of the collections, so whoever fills a list must also set the count.
    /// </summary>
    public virtual int LastGuildRankCount
    {
        get
        {
            return LastGuildRankCountProperty.Value;
        }
        set
        {
            LastGuildRankCountProperty.Value = value;
        }
    }

    /// <summary>
    /// Same pattern: the int lives in MemberRankCountProperty and is set separately from
    /// ListMemberRank.Count.
    /// </summary>
    public virtual int MemberRankCount
    {
        get
        {
            return MemberRankCountProperty.Value;
        }
        set
        {
            MemberRankCountProperty.Value = value;
        }
    }

    public virtual bool HasReward
    {
        get
        {
            return HasRewardProperty.Value;
        }
        set
        {
            HasRewardProperty.Value = value;
        }
    }

    /// <summary>
    /// Replacing Info means assigning a new object. Changing fields inside the current
    /// CastleRushInfo does not pass through the wrapper's setter.
    /// </summary>
    public virtual CastleRushInfo Info
    {
        get
        {
            return InfoProperty.Value;
        }
        set
        {
            InfoProperty.Value = value;
        }
    }

    /// <summary>
    /// IsLoadGuildRank and IsLoadGuildRankLastWeek are independent flags, and this class never sets
    /// either of them itself.
    /// </summary>
    public virtual bool IsLoadGuildRank
    {
        get
        {
            return IsLoadGuildRankProperty.Value;
        }
        set
        {
            IsLoadGuildRankProperty.Value = value;
        }
    }

    /// <summary>
    /// Like the other counts, this is a stored value that this class never recomputes from
    /// ListGuildRank.
    /// </summary>
    public virtual int GuildRankCount
    {
        get
        {
            return GuildRankCountProperty.Value;
        }
        set
        {
            GuildRankCountProperty.Value = value;
        }
    }

    /// <summary>
    /// Despite its event-like name, this is a stored bool like the other flags, not a signal, and
    /// it has no matching command.
    /// </summary>
    public virtual bool OnLoadScreen
    {
        get
        {
            return OnLoadScreenProperty.Value;
        }
        set
        {
            OnLoadScreenProperty.Value = value;
        }
    }

    public virtual bool IsLoadGuildRankLastWeek
    {
        get
        {
            return IsLoadGuildRankLastWeekProperty.Value;
        }
        set
        {
            IsLoadGuildRankLastWeekProperty.Value = value;
        }
    }

    /// <summary>
    /// Returns the live ModelCollection. If the setter assigns a new one, bindings still attached
    /// to the old collection do not see the new items.
    /// </summary>
    public virtual ModelCollection<CastleRushGuildRankViewModel> ListGuildRankLastWeek
    {
        get
        {
            return _ListGuildRankLastWeek;
        }
        set
        {
            _ListGuildRankLastWeek = value;
        }
    }

    public virtual ModelCollection<CastleRushMemberRankViewModel> ListMemberRank
    {
        get
        {
            return _ListMemberRank;
        }
        set
        {
            _ListMemberRank = value;
        }
    }

    public virtual ModelCollection<CastleRushGuildRankViewModel> ListGuildRank
    {
        get
        {
            return _ListGuildRank;
        }
        set
        {
            _ListGuildRank = value;
        }
    }

    public virtual Signal<StartBattleCommand> StartBattle
    {
        get
        {
            return _StartBattle;
        }
        set
        {
            _StartBattle = value;
        }
    }

    public virtual Signal<OnShowCommand> OnShow
    {
        get
        {
            return _OnShow;
        }
        set
        {
            _OnShow = value;
        }
    }

    public virtual Signal<LoadListGuildRankLastWeekCommand> LoadListGuildRankLastWeek
    {
        get
        {
            return _LoadListGuildRankLastWeek;
        }
        set
        {
            _LoadListGuildRankLastWeek = value;
        }
    }

    public virtual Signal<ChangeDifficultyCommand> ChangeDifficulty
    {
        get
        {
            return _ChangeDifficulty;
        }
        set
        {
            _ChangeDifficulty = value;
        }
    }

    public virtual Signal<OpenSevenKnightPointCommand> OpenSevenKnightPoint
    {
        get
        {
            return _OpenSevenKnightPoint;
        }
        set
        {
            _OpenSevenKnightPoint = value;
        }
    }

    public virtual Signal<OpenExchangeCommand> OpenExchange
    {
        get
        {
            return _OpenExchange;
        }
        set
        {
            _OpenExchange = value;
        }
    }

    public virtual Signal<LoadListGuildRankCommand> LoadListGuildRank
    {
        get
        {
            return _LoadListGuildRank;
        }
        set
        {
            _LoadListGuildRank = value;
        }
    }

    public virtual Signal<ChangeBattleTypeCommand> ChangeBattleType
    {
        get
        {
            return _ChangeBattleType;
        }
        set
        {
            _ChangeBattleType = value;
        }
    }

    public virtual Signal<ReceiveRewardCommand> ReceiveReward
    {
        get
        {
            return _ReceiveReward;
        }
        set
        {
            _ReceiveReward = value;
        }
    }

    public virtual Signal<OpenRankInfoCommand> OpenRankInfo
    {
        get
        {
            return _OpenRankInfo;
        }
        set
        {
            _OpenRankInfo = value;
        }
    }

    public virtual Signal<OpenGuildCommand> OpenGuild
    {
        get
        {
            return _OpenGuild;
        }
        set
        {
            _OpenGuild = value;
        }
    }

    public virtual Signal<ReloadInfoCommand> ReloadInfo
    {
        get
        {
            return _ReloadInfo;
        }
        set
        {
            _ReloadInfo = value;
        }
    }

    public override void Bind()
    {
        // The base binds first. Then the twelve signals are set through their virtual setters, and
        // the eleven properties and collections go straight into their backing fields, bypassing
        // any override of the wrapper setters.
        base.Bind();
        StartBattle = new Signal<StartBattleCommand>(this);
        OnShow = new Signal<OnShowCommand>(this);
        LoadListGuildRankLastWeek = new Signal<LoadListGuildRankLastWeekCommand>(this);
        ChangeDifficulty = new Signal<ChangeDifficultyCommand>(this);
        OpenSevenKnightPoint = new Signal<OpenSevenKnightPointCommand>(this);
        OpenExchange = new Signal<OpenExchangeCommand>(this);
        LoadListGuildRank = new Signal<LoadListGuildRankCommand>(this);
        ChangeBattleType = new Signal<ChangeBattleTypeCommand>(this);
        ReceiveReward = new Signal<ReceiveRewardCommand>(this);
        OpenRankInfo = new Signal<OpenRankInfoCommand>(this);
        OpenGuild = new Signal<OpenGuildCommand>(this);
        ReloadInfo = new Signal<ReloadInfoCommand>(this);
        // The name strings drop the Property suffix and match the plain accessors.
        _LastGuildRankCountProperty = new P<int>(this, "LastGuildRankCount");
        _MemberRankCountProperty = new P<int>(this, "MemberRankCount");
        _HasRewardProperty = new P<bool>(this, "HasReward");
        _InfoProperty = new P<CastleRushInfo>(this, "Info");
        _IsLoadGuildRankProperty = new P<bool>(this, "IsLoadGuildRank");
        _GuildRankCountProperty = new P<int>(this, "GuildRankCount");
        _OnLoadScreenProperty = new P<bool>(this, "OnLoadScreen");
        _IsLoadGuildRankLastWeekProperty = new P<bool>(this, "IsLoadGuildRankLastWeek");
        _ListGuildRankLastWeek = new ModelCollection<CastleRushGuildRankViewModel>(this, "ListGuildRankLastWeek");
        _ListMemberRank = new ModelCollection<CastleRushMemberRankViewModel>(this, "ListMemberRank");
        _ListGuildRank = new ModelCollection<CastleRushGuildRankViewModel>(this, "ListGuildRank");
    }

    public virtual void ExecuteStartBattle()
    {
        // Every Execute method builds a fresh command, so one invocation never shares its object
        // with another.
        StartBattle.OnNext(new StartBattleCommand());
    }

    public virtual void ExecuteOnShow()
    {
        OnShow.OnNext(new OnShowCommand());
    }

    public virtual void ExecuteLoadListGuildRankLastWeek()
    {
        LoadListGuildRankLastWeek.OnNext(new LoadListGuildRankLastWeekCommand());
    }

    /// <summary>
    /// The only Execute method with a parameter. The difficulty is copied into the command's
    /// Argument before the signal fires, so subscribers read it from there.
    /// </summary>
    public virtual void ExecuteChangeDifficulty(CastleRushDifficulty argument)
    {
        ChangeDifficulty.OnNext(new ChangeDifficultyCommand() {Argument = argument});
    }

    public virtual void ExecuteOpenSevenKnightPoint()
    {
        OpenSevenKnightPoint.OnNext(new OpenSevenKnightPointCommand());
    }

    public virtual void ExecuteOpenExchange()
    {
        OpenExchange.OnNext(new OpenExchangeCommand());
    }

    public virtual void ExecuteLoadListGuildRank()
    {
        LoadListGuildRank.OnNext(new LoadListGuildRankCommand());
    }

    public virtual void ExecuteChangeBattleType()
    {
        // Unlike ChangeDifficulty, this command carries no value, so anything it needs must come
        // from outside the command object.
        ChangeBattleType.OnNext(new ChangeBattleTypeCommand());
    }

    public virtual void ExecuteReceiveReward()
    {
        ReceiveReward.OnNext(new ReceiveRewardCommand());
    }

    public virtual void ExecuteOpenRankInfo()
    {
        OpenRankInfo.OnNext(new OpenRankInfoCommand());
    }

    public virtual void ExecuteOpenGuild()
    {
        OpenGuild.OnNext(new OpenGuildCommand());
    }

    public virtual void ExecuteReloadInfo()
    {
        ReloadInfo.OnNext(new ReloadInfoCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        // Reads the signal properties, so it depends on Bind having run. Entries are added in
        // Bind's order under the accessor names.
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("StartBattle", StartBattle)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OnShow", OnShow)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadListGuildRankLastWeek", LoadListGuildRankLastWeek)
        {
            ParameterType = typeof(void),
        });
        // ParameterType is CastleRushDifficulty here, matching ExecuteChangeDifficulty's argument;
        // every other command registers typeof(void).
        list.Add(new ViewModelCommandInfo("ChangeDifficulty", ChangeDifficulty)
        {
            ParameterType = typeof(CastleRushDifficulty),
        });
        list.Add(new ViewModelCommandInfo("OpenSevenKnightPoint", OpenSevenKnightPoint)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OpenExchange", OpenExchange)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadListGuildRank", LoadListGuildRank)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("ChangeBattleType", ChangeBattleType)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("ReceiveReward", ReceiveReward)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OpenRankInfo", OpenRankInfo)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OpenGuild", OpenGuild)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("ReloadInfo", ReloadInfo)
        {
            ParameterType = typeof(void),
        });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        // Adds eleven entries: the eight single values with every flag false, then the three
        // collections with their first two flags true.
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_LastGuildRankCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MemberRankCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HasRewardProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_InfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsLoadGuildRankProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GuildRankCountProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_OnLoadScreenProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsLoadGuildRankLastWeekProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ListGuildRankLastWeek, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListMemberRank, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ListGuildRank, true, true, false, false));
    }
}
