/*
 * Generated view model for the quest mission screen. It holds two reward values, a QuestItems
 * collection and nine command signals, and each signal has a property, an Execute method that
 * sends a fresh command, and an entry in FillCommands. Bind creates every signal, property and the
 * collection, so none of them exists until Bind has run. FillCommands and FillProperties describe
 * these members to the framework by name and flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
public class QuestSPMissionViewModelBase : ViewModel
{
    /// <summary>
    /// These backing fields stay null until Bind assigns them, and the public properties and
    /// Execute methods read them without checks.
    /// </summary>
    private P<System.Int64> _ClearAllRewardIconProperty;
    private P<System.String> _ClearAllRewardNumProperty;
    private ModelCollection<QuestItemViewModel> _QuestItems;
    private Signal<LoadQuestEventCommand> _LoadQuestEvent;
    private Signal<OpenQuestAchivementCommand> _OpenQuestAchivement;
    private Signal<LoadClearAllRewardCommand> _LoadClearAllReward;
    private Signal<SetListCommand> _SetList;
    private Signal<OpenQuestSPMissionCommand> _OpenQuestSPMission;
    private Signal<LoadQuestMonthlyCommand> _LoadQuestMonthly;
    private Signal<RefeshDataCalbackCommand> _RefeshDataCalback;
    private Signal<LoadQuestDailyCommand> _LoadQuestDaily;
    private Signal<LoadQuestWeeklyCommand> _LoadQuestWeekly;
    /// <summary>
    /// The constructor only passes the id on; the signals and properties are created in Bind, not
    /// here.
    /// </summary>
    public QuestSPMissionViewModelBase(string id) : base(id)
    {
    }
    
    /// <summary>
    /// Virtual accessors over the backing fields. A setter replaces the observable object itself,
    /// so subscriptions made on the old object stay on that object.
    /// </summary>
    public virtual P<System.Int64> ClearAllRewardIconProperty
    {
        get
        {
            return _ClearAllRewardIconProperty;
        }
        set
        {
            _ClearAllRewardIconProperty = value;
        }
    }
    public virtual P<System.String> ClearAllRewardNumProperty
    {
        get
        {
            return _ClearAllRewardNumProperty;
        }
        set
        {
            _ClearAllRewardNumProperty = value;
        }
    }
    /// <summary>
    /// Value shortcuts that go through the property objects. For example, setting ClearAllRewardNum
    /// to "5" sets ClearAllRewardNumProperty.Value. Before Bind the property object is null and the
    /// access throws.
    /// </summary>
    public virtual System.Int64 ClearAllRewardIcon
    {
        get
        {
            return ClearAllRewardIconProperty.Value;
        }
        set
        {
            ClearAllRewardIconProperty.Value = value;
        }
    }
    public virtual System.String ClearAllRewardNum
    {
        get
        {
            return ClearAllRewardNumProperty.Value;
        }
        set
        {
            ClearAllRewardNumProperty.Value = value;
        }
    }
    public virtual ModelCollection<QuestItemViewModel> QuestItems
    {
        get
        {
            return _QuestItems;
        }
        set
        {
            _QuestItems = value;
        }
    }
    public virtual Signal<LoadQuestEventCommand> LoadQuestEvent
    {
        get
        {
            return _LoadQuestEvent;
        }
        set
        {
            _LoadQuestEvent = value;
        }
    }
    public virtual Signal<OpenQuestAchivementCommand> OpenQuestAchivement
    {
        get
        {
            return _OpenQuestAchivement;
        }
        set
        {
            _OpenQuestAchivement = value;
        }
    }
    public virtual Signal<LoadClearAllRewardCommand> LoadClearAllReward
    {
        get
        {
            return _LoadClearAllReward;
        }
        set
        {
            _LoadClearAllReward = value;
        }
    }
    public virtual Signal<SetListCommand> SetList
    {
        get
        {
            return _SetList;
        }
        set
        {
            _SetList = value;
        }
    }
    public virtual Signal<OpenQuestSPMissionCommand> OpenQuestSPMission
    {
        get
        {
            return _OpenQuestSPMission;
        }
        set
        {
            _OpenQuestSPMission = value;
        }
    }
    public virtual Signal<LoadQuestMonthlyCommand> LoadQuestMonthly
    {
        get
        {
            return _LoadQuestMonthly;
        }
        set
        {
            _LoadQuestMonthly = value;
        }
    }
    public virtual Signal<RefeshDataCalbackCommand> RefeshDataCalback
    {
        get
        {
            return _RefeshDataCalback;
        }
        set
        {
            _RefeshDataCalback = value;
        }
    }
    public virtual Signal<LoadQuestDailyCommand> LoadQuestDaily
    {
        get
        {
            return _LoadQuestDaily;
        }
        set
        {
            _LoadQuestDaily = value;
        }
    }
    public virtual Signal<LoadQuestWeeklyCommand> LoadQuestWeekly
    {
        get
        {
            return _LoadQuestWeekly;
        }
        set
        {
            _LoadQuestWeekly = value;
        }
    }
    /// <summary>
    /// Calls base.Bind first, then builds each signal with this view model as its owner. The string
    /// given to each P and ModelCollection is the name registered for that member.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Creates fresh signals on every Bind, so calling Bind again replaces them and drops
        // subscriptions made on the earlier ones.
        LoadQuestEvent = new Signal<LoadQuestEventCommand>(this);
        OpenQuestAchivement = new Signal<OpenQuestAchivementCommand>(this);
        LoadClearAllReward = new Signal<LoadClearAllRewardCommand>(this);
        SetList = new Signal<SetListCommand>(this);
        OpenQuestSPMission = new Signal<OpenQuestSPMissionCommand>(this);
        LoadQuestMonthly = new Signal<LoadQuestMonthlyCommand>(this);
        RefeshDataCalback = new Signal<RefeshDataCalbackCommand>(this);
        LoadQuestDaily = new Signal<LoadQuestDailyCommand>(this);
        LoadQuestWeekly = new Signal<LoadQuestWeeklyCommand>(this);
        // Creates the properties through the backing fields directly, unlike the signals above,
        // which go through their virtual setters. An overridden property setter is therefore not
        // called here.
        _ClearAllRewardIconProperty = new P<System.Int64>(this,"ClearAllRewardIcon");
        _ClearAllRewardNumProperty = new P<System.String>(this,"ClearAllRewardNum");
        _QuestItems = new ModelCollection<QuestItemViewModel>(this, "QuestItems");
    }
    /// <summary>
    /// Each Execute method here sends a new, empty command. The views set Sender, but these
    /// commands leave every field at its default.
    /// </summary>
    public virtual void ExecuteLoadQuestEvent()
    {
        LoadQuestEvent.OnNext(new LoadQuestEventCommand() {  });
    }
    public virtual void ExecuteOpenQuestAchivement()
    {
        OpenQuestAchivement.OnNext(new OpenQuestAchivementCommand() {  });
    }
    public virtual void ExecuteLoadClearAllReward()
    {
        LoadClearAllReward.OnNext(new LoadClearAllRewardCommand() {  });
    }
    public virtual void ExecuteSetList()
    {
        SetList.OnNext(new SetListCommand() {  });
    }
    public virtual void ExecuteOpenQuestSPMission()
    {
        OpenQuestSPMission.OnNext(new OpenQuestSPMissionCommand() {  });
    }
    public virtual void ExecuteLoadQuestMonthly()
    {
        LoadQuestMonthly.OnNext(new LoadQuestMonthlyCommand() {  });
    }
    public virtual void ExecuteRefeshDataCalback()
    {
        RefeshDataCalback.OnNext(new RefeshDataCalbackCommand() {  });
    }
    public virtual void ExecuteLoadQuestDaily()
    {
        LoadQuestDaily.OnNext(new LoadQuestDailyCommand() {  });
    }
    public virtual void ExecuteLoadQuestWeekly()
    {
        LoadQuestWeekly.OnNext(new LoadQuestWeeklyCommand() {  });
    }
    /// <summary>
    /// Registers each signal under its member name, after the base entries, with ParameterType
    /// typeof(void), marking all nine as taking no argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadQuestEvent",LoadQuestEvent) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenQuestAchivement",OpenQuestAchivement) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadClearAllReward",LoadClearAllReward) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SetList",SetList) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenQuestSPMission",OpenQuestSPMission) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadQuestMonthly",LoadQuestMonthly) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("RefeshDataCalback",RefeshDataCalback) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadQuestDaily",LoadQuestDaily) { ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadQuestWeekly",LoadQuestWeekly) { ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Lists the two scalar properties and the collection after the base entries; only the
    /// collection entry passes true for the first two flags.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ClearAllRewardIconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ClearAllRewardNumProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_QuestItems, true, true, false, false));
    }
}
