/*
 * Holds the dungeon screen's state as wrapper fields and its commands as signals, all created in
 * Bind. Each plain property reads or writes the Value of its wrapper. Each Execute method wraps
 * its argument in a new command object and passes it to that signal's OnNext. FillCommands and
 * FillProperties list the same signals and fields, with each command's parameter type and each
 * property's flags. Every field starts null, so nothing here works until Bind has run.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Generated base for the dungeon screen: its filters, the dungeon list with the current dungeon's
/// enemies and rewards, and the commands its controller handles.
/// </summary>
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class AdventureDungeonViewModelBase : ViewModel
{
	/// <summary>
	/// Backing fields of the single-value properties. Each stays null until Bind, so reading a
	/// plain property such as ShowOpenOnly before then throws NullReferenceException.
	/// </summary>
	private P<bool> _ShowOpenOnlyProperty;
	private P<DungeonRewardType> _DungeonRewardTypeProperty;
	private P<DungeonType> _DungeonTypeProperty;
	private P<DungeonSchedule> _NextX2EventScheduleProperty;
	private P<DungeonSchedule> _Current2EventScheduleProperty;
	private P<DungeonViewModel> _CurrentDungeonProperty;
	private P<string> _ContentProperty;
	private P<DifficultyType> _DifficultyTypeProperty;
	/// <summary>
	/// Backing fields of the three collections. Bind overwrites whatever they held with new
	/// collection objects, so anything set on them earlier is dropped.
	/// </summary>
	private ModelCollection<DungeonViewModel> _Dungeons;
	private ModelCollection<EnemyIconViewModel> _Enemies;
	private ModelCollection<MissionRewardViewModel> _Rewards;
	/// <summary>
	/// Backing fields of the eleven command signals, one for each Execute method and each
	/// FillCommands entry.
	/// </summary>
	private Signal<ScrollDungeonToIndexCommand> _ScrollDungeonToIndex;
	private Signal<BuyX2EventCommand> _BuyX2Event;
	private Signal<SetupAdventureDungeonCommand> _SetupAdventureDungeon;
	private Signal<RefreshDungeonOrderCommand> _RefreshDungeonOrder;
	private Signal<LoadDataDungeonsCommand> _LoadDataDungeons;
	private Signal<LoadDungeonsDoneCommand> _LoadDungeonsDone;
	private Signal<GoToDungeonCommand> _GoToDungeon;
	private Signal<ChooseDungeonRewardTypeCommand> _ChooseDungeonRewardType;
	private Signal<OpenDifficultyTypeCommand> _OpenDifficultyType;
	private Signal<ChooseDificultyTypeCommand> _ChooseDificultyType;
	private Signal<LoadDungeonDetailCommand> _LoadDungeonDetail;
	
    /// <summary>
    /// The wrapper accessors are virtual and settable. The plain properties below always go through
    /// these getters, so they use whatever wrapper is current, including an override's.
    /// </summary>
    public virtual P<bool> ShowOpenOnlyProperty
	{
		get
		{
			return _ShowOpenOnlyProperty;
		}
		set
		{
			_ShowOpenOnlyProperty = value;
		}
	}
	
    public virtual P<DungeonRewardType> DungeonRewardTypeProperty
	{
		get
		{
			return _DungeonRewardTypeProperty;
		}
		set
		{
			_DungeonRewardTypeProperty = value;
		}
	}
	
    public virtual P<DungeonType> DungeonTypeProperty
	{
		get
		{
			return _DungeonTypeProperty;
		}
		set
		{
			_DungeonTypeProperty = value;
		}
	}
	
    public virtual P<DungeonSchedule> NextX2EventScheduleProperty
	{
		get
		{
			return _NextX2EventScheduleProperty;
		}
		set
		{
			_NextX2EventScheduleProperty = value;
		}
	}
	
    public virtual P<DungeonSchedule> Current2EventScheduleProperty
	{
		get
		{
			return _Current2EventScheduleProperty;
		}
		set
		{
			_Current2EventScheduleProperty = value;
		}
	}
	
    public virtual P<DungeonViewModel> CurrentDungeonProperty
	{
		get
		{
			return _CurrentDungeonProperty;
		}
		set
		{
			_CurrentDungeonProperty = value;
		}
	}
	
    public virtual P<string> ContentProperty
	{
		get
		{
			return _ContentProperty;
		}
		set
		{
			_ContentProperty = value;
		}
	}
	
    public virtual P<DifficultyType> DifficultyTypeProperty
	{
		get
		{
			return _DifficultyTypeProperty;
		}
		set
		{
			_DifficultyTypeProperty = value;
		}
	}
	
    /// <summary>
    /// Writes into the wrapper's Value rather than replacing the wrapper, so the object created in
    /// Bind stays the same one.
    /// </summary>
    public virtual bool ShowOpenOnly
	{
		get
		{
			return ShowOpenOnlyProperty.Value;
		}
		set
		{
			ShowOpenOnlyProperty.Value = value;
		}
	}
	
    public virtual DungeonRewardType DungeonRewardType
	{
		get
		{
			return DungeonRewardTypeProperty.Value;
		}
		set
		{
			DungeonRewardTypeProperty.Value = value;
		}
	}
	
    public virtual DungeonType DungeonType
	{
		get
		{
			return DungeonTypeProperty.Value;
		}
		set
		{
			DungeonTypeProperty.Value = value;
		}
	}
	
    public virtual DungeonSchedule NextX2EventSchedule
	{
		get
		{
			return NextX2EventScheduleProperty.Value;
		}
		set
		{
			NextX2EventScheduleProperty.Value = value;
		}
	}
	
    public virtual DungeonSchedule Current2EventSchedule
	{
		get
		{
			return Current2EventScheduleProperty.Value;
		}
		set
		{
			Current2EventScheduleProperty.Value = value;
		}
	}
	
    /// <summary>
    /// Holds a single DungeonViewModel, unlike the lists of view models in Dungeons, Enemies and
    /// Rewards.
    /// </summary>
    public virtual DungeonViewModel CurrentDungeon
	{
		get
		{
			return CurrentDungeonProperty.Value;
		}
		set
		{
			CurrentDungeonProperty.Value = value;
		}
	}
	
    public virtual string Content
	{
		get
		{
			return ContentProperty.Value;
		}
		set
		{
			ContentProperty.Value = value;
		}
	}
	
    public virtual DifficultyType DifficultyType
	{
		get
		{
			return DifficultyTypeProperty.Value;
		}
		set
		{
			DifficultyTypeProperty.Value = value;
		}
	}
	
    /// <summary>
    /// Collection accessors hand back the field itself, so callers work on the collection Bind
    /// created unless someone assigns another.
    /// </summary>
    public virtual ModelCollection<DungeonViewModel> Dungeons
	{
		get
		{
			return _Dungeons;
		}
		set
		{
			_Dungeons = value;
		}
	}
	
    public virtual ModelCollection<EnemyIconViewModel> Enemies
	{
		get
		{
			return _Enemies;
		}
		set
		{
			_Enemies = value;
		}
	}
	
    public virtual ModelCollection<MissionRewardViewModel> Rewards
	{
		get
		{
			return _Rewards;
		}
		set
		{
			_Rewards = value;
		}
	}
	
    /// <summary>
    /// Signal accessors. The Execute methods publish through these virtual getters, so an override
    /// here changes where every matching Execute call goes.
    /// </summary>
    public virtual Signal<ScrollDungeonToIndexCommand> ScrollDungeonToIndex
	{
		get
		{
			return _ScrollDungeonToIndex;
		}
		set
		{
			_ScrollDungeonToIndex = value;
		}
	}
	
    public virtual Signal<BuyX2EventCommand> BuyX2Event
	{
		get
		{
			return _BuyX2Event;
		}
		set
		{
			_BuyX2Event = value;
		}
	}
	
    public virtual Signal<SetupAdventureDungeonCommand> SetupAdventureDungeon
	{
		get
		{
			return _SetupAdventureDungeon;
		}
		set
		{
			_SetupAdventureDungeon = value;
		}
	}
	
    public virtual Signal<RefreshDungeonOrderCommand> RefreshDungeonOrder
	{
		get
		{
			return _RefreshDungeonOrder;
		}
		set
		{
			_RefreshDungeonOrder = value;
		}
	}
	
    public virtual Signal<LoadDataDungeonsCommand> LoadDataDungeons
	{
		get
		{
			return _LoadDataDungeons;
		}
		set
		{
			_LoadDataDungeons = value;
		}
	}
	
    public virtual Signal<LoadDungeonsDoneCommand> LoadDungeonsDone
	{
		get
		{
			return _LoadDungeonsDone;
		}
		set
		{
			_LoadDungeonsDone = value;
		}
	}
	
    public virtual Signal<GoToDungeonCommand> GoToDungeon
	{
		get
		{
			return _GoToDungeon;
		}
		set
		{
			_GoToDungeon = value;
		}
	}
	
    public virtual Signal<ChooseDungeonRewardTypeCommand> ChooseDungeonRewardType
	{
		get
		{
			return _ChooseDungeonRewardType;
		}
		set
		{
			_ChooseDungeonRewardType = value;
		}
	}
	
    public virtual Signal<OpenDifficultyTypeCommand> OpenDifficultyType
	{
		get
		{
			return _OpenDifficultyType;
		}
		set
		{
			_OpenDifficultyType = value;
		}
	}
	
    public virtual Signal<ChooseDificultyTypeCommand> ChooseDificultyType
	{
		get
		{
			return _ChooseDificultyType;
		}
		set
		{
			_ChooseDificultyType = value;
		}
	}
	
    public virtual Signal<LoadDungeonDetailCommand> LoadDungeonDetail
	{
		get
		{
			return _LoadDungeonDetail;
		}
		set
		{
			_LoadDungeonDetail = value;
		}
	}
	
	/// <summary>
	/// Only passes the id to the base; signals, wrappers and collections all wait for Bind.
	/// </summary>
	public AdventureDungeonViewModelBase(string id) 
	:
		base(id)
    {
    }

    public override void Bind()
    {
        // The base binding runs before this class creates its own signals and fields.
        base.Bind();
		// Each signal is constructed with this view model as its owner.
		ScrollDungeonToIndex = new Signal<ScrollDungeonToIndexCommand>(this);
		BuyX2Event = new Signal<BuyX2EventCommand>(this);
		SetupAdventureDungeon = new Signal<SetupAdventureDungeonCommand>(this);
		RefreshDungeonOrder = new Signal<RefreshDungeonOrderCommand>(this);
		LoadDataDungeons = new Signal<LoadDataDungeonsCommand>(this);
		LoadDungeonsDone = new Signal<LoadDungeonsDoneCommand>(this);
		GoToDungeon = new Signal<GoToDungeonCommand>(this);
		ChooseDungeonRewardType = new Signal<ChooseDungeonRewardTypeCommand>(this);
		OpenDifficultyType = new Signal<OpenDifficultyTypeCommand>(this);
		ChooseDificultyType = new Signal<ChooseDificultyTypeCommand>(this);
		LoadDungeonDetail = new Signal<LoadDungeonDetailCommand>(this);
		// Each wrapper is given its plain property's name as a string, e.g. "ShowOpenOnly" for
		// ShowOpenOnlyProperty. Renaming a property without changing the string leaves the two out
		// of step.
		_ShowOpenOnlyProperty = new P<bool>(this,"ShowOpenOnly");
		_DungeonRewardTypeProperty = new P<DungeonRewardType>(this,"DungeonRewardType");
		_DungeonTypeProperty = new P<DungeonType>(this,"DungeonType");
		_NextX2EventScheduleProperty = new P<DungeonSchedule>(this,"NextX2EventSchedule");
		_Current2EventScheduleProperty = new P<DungeonSchedule>(this,"Current2EventSchedule");
		_CurrentDungeonProperty = new P<DungeonViewModel>(this,"CurrentDungeon");
		_ContentProperty = new P<string>(this,"Content");
		_DifficultyTypeProperty = new P<DifficultyType>(this,"DifficultyType");
		// The collections are named the same way after their properties: Dungeons, Enemies and
		// Rewards.
		_Dungeons = new ModelCollection<DungeonViewModel>(this, "Dungeons");
		_Enemies = new ModelCollection<EnemyIconViewModel>(this, "Enemies");
		_Rewards = new ModelCollection<MissionRewardViewModel>(this, "Rewards");
    }

    /// <summary>
    /// Puts the float into a new ScrollDungeonToIndexCommand as its Argument and sends it. What the
    /// number means is left to whoever handles the command.
    /// </summary>
    public virtual void ExecuteScrollDungeonToIndex(float argument)
    {
		ScrollDungeonToIndex.OnNext(new ScrollDungeonToIndexCommand() 
		{
			Argument = argument
		});
    }

    /// <summary>
    /// Sends a new BuyX2EventCommand with no fields set; every other argument-less Execute method
    /// follows this pattern.
    /// </summary>
    public virtual void ExecuteBuyX2Event()
    {
		BuyX2Event.OnNext(new BuyX2EventCommand() 
		{
		});
    }

    /// <summary>
    /// Passes the ObjectParam through unchanged, null included, as the command's Argument.
    /// </summary>
    public virtual void ExecuteSetupAdventureDungeon(ObjectParam argument)
    {
		SetupAdventureDungeon.OnNext(new SetupAdventureDungeonCommand() 
		{
			Argument = argument
		});
    }

    public virtual void ExecuteRefreshDungeonOrder()
    {
		RefreshDungeonOrder.OnNext(new RefreshDungeonOrderCommand() 
		{
		});
    }

    public virtual void ExecuteLoadDataDungeons()
    {
		LoadDataDungeons.OnNext(new LoadDataDungeonsCommand() 
		{
		});
    }

    public virtual void ExecuteLoadDungeonsDone()
    {
		LoadDungeonsDone.OnNext(new LoadDungeonsDoneCommand() 
		{
		});
    }

    public virtual void ExecuteGoToDungeon()
    {
		GoToDungeon.OnNext(new GoToDungeonCommand() 
		{
		});
    }

    public virtual void ExecuteChooseDungeonRewardType()
    {
		ChooseDungeonRewardType.OnNext(new ChooseDungeonRewardTypeCommand() 
		{
		});
    }

    public virtual void ExecuteOpenDifficultyType()
    {
		OpenDifficultyType.OnNext(new OpenDifficultyTypeCommand() 
		{
		});
    }

    /// <summary>
    /// Only carries the chosen DifficultyType to the handler. This method does not write the
    /// DifficultyType property, so that changes only if the handler sets it.
    /// </summary>
    public virtual void ExecuteChooseDificultyType(DifficultyType argument)
    {
		ChooseDificultyType.OnNext(new ChooseDificultyTypeCommand() 
		{
			Argument = argument
		});
    }

    public virtual void ExecuteLoadDungeonDetail()
    {
		LoadDungeonDetail.OnNext(new LoadDungeonDetailCommand() 
		{
		});
    }

    /// <summary>
    /// Adds each signal after the base entries, under its plain name and with the type its Execute
    /// method takes.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // float here matches ExecuteScrollDungeonToIndex's parameter, so changing one means
        // changing the other.
        list.Add(new ViewModelCommandInfo("ScrollDungeonToIndex", ScrollDungeonToIndex){ ParameterType = typeof(float)});
        // typeof(void) marks each command whose Execute method takes no argument.
        list.Add(new ViewModelCommandInfo("BuyX2Event", BuyX2Event){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("SetupAdventureDungeon", SetupAdventureDungeon){ ParameterType = typeof(ObjectParam)});
        list.Add(new ViewModelCommandInfo("RefreshDungeonOrder", RefreshDungeonOrder){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadDataDungeons", LoadDataDungeons){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadDungeonsDone", LoadDungeonsDone){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("GoToDungeon", GoToDungeon){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ChooseDungeonRewardType", ChooseDungeonRewardType){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenDifficultyType", OpenDifficultyType){ ParameterType = typeof(void)});
        // DifficultyType matches the parameter of ExecuteChooseDificultyType.
        list.Add(new ViewModelCommandInfo("ChooseDificultyType", ChooseDificultyType){ ParameterType = typeof(DifficultyType)});
        list.Add(new ViewModelCommandInfo("LoadDungeonDetail", LoadDungeonDetail){ ParameterType = typeof(void)});
    }

    /// <summary>
    /// Adds each wrapper and collection after the base entries. The flags vary only this way: the
    /// second is true for CurrentDungeon and the three collections, the third only for the
    /// collections, the fourth only for DungeonRewardType, DungeonType and DifficultyType, and the
    /// fifth for none.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // ShowOpenOnly has all four flags clear, as do NextX2EventSchedule, Current2EventSchedule
        // and Content.
        list.Add(new ViewModelPropertyInfo(_ShowOpenOnlyProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_DungeonRewardTypeProperty,false,false,true,false));
        list.Add(new ViewModelPropertyInfo(_DungeonTypeProperty,false,false,true,false));
        list.Add(new ViewModelPropertyInfo(_NextX2EventScheduleProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_Current2EventScheduleProperty,false,false,false,false));
        // CurrentDungeon is the only single-value property that holds a view model, and the only
        // one with the second flag set and the third clear.
        list.Add(new ViewModelPropertyInfo(_CurrentDungeonProperty,true,false,false,false));
        list.Add(new ViewModelPropertyInfo(_ContentProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_DifficultyTypeProperty,false,false,true,false));
        // The fields themselves are passed in, so if this ran before Bind these entries would
        // carry null.
        list.Add(new ViewModelPropertyInfo(_Dungeons,true,true,false,false));
        list.Add(new ViewModelPropertyInfo(_Enemies,true,true,false,false));
        list.Add(new ViewModelPropertyInfo(_Rewards,true,true,false,false));
    }
}
