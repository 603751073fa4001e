/*
 * Holds the observable state of one dungeon entry for views: thirteen single-value properties, an
 * enemy collection and a select command. Every backing field is null until Bind runs, which
 * creates each wrapper with the owner and a name string. The plain-typed accessors then read and
 * write the wrapper's Value. FillCommands and FillProperties hand the signal and wrappers to the
 * base ViewModel in lists. ExecuteSelectDungeon pushes a fresh empty command through the signal.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
using System;
using System.Collections.Generic;
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class DungeonViewModelBase : ViewModel
{
	/// <summary>
	/// Backing wrappers stay null from construction until Bind assigns them; each is read by its
	/// P&lt;&gt; accessor, its plain-typed accessor and FillProperties.
	/// </summary>
	private P<string> _NameProperty;
	private P<float> _TimeRatioProperty;
	private P<long> _TimeProperty;
	private P<int> _IndexProperty;
	private P<long> _ImageProperty;
	private P<DungeonRewardType> _RewardTypeProperty;
	private P<string> _DescriptionProperty;
	private P<string> _ContentProperty;
	private P<MasterRewardPackage> _RewardPackageProperty;
	private P<bool> _IsSelectedProperty;
	private P<UserDungeon> _UserDungeonProperty;
	private P<DungeonSchedule> _DungeonScheduleProperty;
	private P<bool> _IsOpeningProperty;
	/// <summary>
	/// Enemy list, created in Bind and registered in FillProperties as the only collection of this
	/// view model.
	/// </summary>
	private ModelCollection<MasterEnemy> _Enemies;
	/// <summary>
	/// Command channel for selection; ExecuteSelectDungeon and FillCommands both dereference it, so
	/// neither works before Bind.
	/// </summary>
	private Signal<SelectDungeonCommand> _SelectDungeon;
	
    /// <summary>
    /// Setting this replaces the wrapper object itself rather than its value, so anything
    /// subscribed to the previous wrapper stays attached to that old instance.
    /// </summary>
    public virtual P<string> NameProperty
	{
		get
		{
			return _NameProperty;
		}
		set
		{
			_NameProperty = value;
		}
	}
	
    public virtual P<float> TimeRatioProperty
	{
		get
		{
			return _TimeRatioProperty;
		}
		set
		{
			_TimeRatioProperty = value;
		}
	}
	
    public virtual P<long> TimeProperty
	{
		get
		{
			return _TimeProperty;
		}
		set
		{
			_TimeProperty = value;
		}
	}
	
    public virtual P<int> IndexProperty
	{
		get
		{
			return _IndexProperty;
		}
		set
		{
			_IndexProperty = value;
		}
	}
	
    public virtual P<long> ImageProperty
	{
		get
		{
			return _ImageProperty;
		}
		set
		{
			_ImageProperty = value;
		}
	}
	
    public virtual P<DungeonRewardType> RewardTypeProperty
	{
		get
		{
			return _RewardTypeProperty;
		}
		set
		{
			_RewardTypeProperty = value;
		}
	}
	
    public virtual P<string> DescriptionProperty
	{
		get
		{
			return _DescriptionProperty;
		}
		set
		{
			_DescriptionProperty = value;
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
	
    public virtual P<MasterRewardPackage> RewardPackageProperty
	{
		get
		{
			return _RewardPackageProperty;
		}
		set
		{
			_RewardPackageProperty = value;
		}
	}
	
    public virtual P<bool> IsSelectedProperty
	{
		get
		{
			return _IsSelectedProperty;
		}
		set
		{
			_IsSelectedProperty = value;
		}
	}
	
    public virtual P<UserDungeon> UserDungeonProperty
	{
		get
		{
			return _UserDungeonProperty;
		}
		set
		{
			_UserDungeonProperty = value;
		}
	}
	
    public virtual P<DungeonSchedule> DungeonScheduleProperty
	{
		get
		{
			return _DungeonScheduleProperty;
		}
		set
		{
			_DungeonScheduleProperty = value;
		}
	}
	
    public virtual P<bool> IsOpeningProperty
	{
		get
		{
			return _IsOpeningProperty;
		}
		set
		{
			_IsOpeningProperty = value;
		}
	}
	
	/// <summary>
	/// Reads and writes go through the virtual NameProperty rather than the field, so an override
	/// of that accessor redirects them; before Bind the wrapper is null and both throw
	/// NullReferenceException.
	/// </summary>
	public virtual string Name
	{
		get
		{
			return NameProperty.Value;
		}
		set
		{
			NameProperty.Value = value;
		}
	}
	
	public virtual float TimeRatio
	{
		get
		{
			return TimeRatioProperty.Value;
		}
		set
		{
			TimeRatioProperty.Value = value;
		}
	}
	
	public virtual long Time
	{
		get
		{
			return TimeProperty.Value;
		}
		set
		{
			TimeProperty.Value = value;
		}
	}
	
	public virtual int Index
	{
		get
		{
			return IndexProperty.Value;
		}
		set
		{
			IndexProperty.Value = value;
		}
	}
	
	public virtual long Image
	{
		get
		{
			return ImageProperty.Value;
		}
		set
		{
			ImageProperty.Value = value;
		}
	}
	
	public virtual DungeonRewardType RewardType
	{
		get
		{
			return RewardTypeProperty.Value;
		}
		set
		{
			RewardTypeProperty.Value = value;
		}
	}
	
	public virtual string Description
	{
		get
		{
			return DescriptionProperty.Value;
		}
		set
		{
			DescriptionProperty.Value = value;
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
	
	public virtual MasterRewardPackage RewardPackage
	{
		get
		{
			return RewardPackageProperty.Value;
		}
		set
		{
			RewardPackageProperty.Value = value;
		}
	}
	
	public virtual bool IsSelected
	{
		get
		{
			return IsSelectedProperty.Value;
		}
		set
		{
			IsSelectedProperty.Value = value;
		}
	}
	
	public virtual UserDungeon UserDungeon
	{
		get
		{
			return UserDungeonProperty.Value;
		}
		set
		{
			UserDungeonProperty.Value = value;
		}
	}
	
	public virtual DungeonSchedule DungeonSchedule
	{
		get
		{
			return DungeonScheduleProperty.Value;
		}
		set
		{
			DungeonScheduleProperty.Value = value;
		}
	}
	
	public virtual bool IsOpening
	{
		get
		{
			return IsOpeningProperty.Value;
		}
		set
		{
			IsOpeningProperty.Value = value;
		}
	}
	
    public virtual ModelCollection<MasterEnemy> Enemies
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
	
    public virtual Signal<SelectDungeonCommand> SelectDungeon
	{
		get
		{
			return _SelectDungeon;
		}
		set
		{
			_SelectDungeon = value;
		}
	}
	
	/// <summary>
	/// Only passes the id on and creates no wrappers, so every member stays null until Bind is
	/// called.
	/// </summary>
	public DungeonViewModelBase(string id) 
	:
		base(id)
    {
    }

    /// <summary>
    /// base.Bind runs first, then every wrapper, the collection and the signal are built anew; a
    /// second call replaces them all, dropping whatever the earlier instances held.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
		// The signal is assigned through its virtual setter while the properties below go straight
		// to their fields, so only this assignment reaches an overriding setter.
		SelectDungeon = new Signal<SelectDungeonCommand>(this);
		_NameProperty = new P<string>(this,"Name");
		_TimeRatioProperty = new P<float>(this,"TimeRatio");
		_TimeProperty = new P<long>(this,"Time");
		_IndexProperty = new P<int>(this,"Index");
		_ImageProperty = new P<long>(this,"Image");
		_RewardTypeProperty = new P<DungeonRewardType>(this,"RewardType");
		_DescriptionProperty = new P<string>(this,"Description");
		_ContentProperty = new P<string>(this,"Content");
		_RewardPackageProperty = new P<MasterRewardPackage>(this,"RewardPackage");
		_IsSelectedProperty = new P<bool>(this,"IsSelected");
		_UserDungeonProperty = new P<UserDungeon>(this,"UserDungeon");
		_DungeonScheduleProperty = new P<DungeonSchedule>(this,"DungeonSchedule");
		_IsOpeningProperty = new P<bool>(this,"IsOpening");
		_Enemies = new ModelCollection<MasterEnemy>(this, "Enemies");
    }

    /// <summary>
    /// Builds a command with no fields set and hands it to OnNext for the subscribers of
    /// SelectDungeon; called before Bind it throws because the signal is null.
    /// </summary>
    public virtual void ExecuteSelectDungeon()
    {
		SelectDungeon.OnNext(new SelectDungeonCommand() 
		{
		});
    }

    /// <summary>
    /// Base commands are added first; the entry reads SelectDungeon through its virtual getter, and
    /// ParameterType void matches the parameterless ExecuteSelectDungeon.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SelectDungeon", SelectDungeon){ ParameterType = typeof(void)});
    }

    /// <summary>
    /// Entries read the fields directly, so overrides of the P&lt;&gt; accessors are not seen here;
    /// after the base entries, order follows the field declarations.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_TimeRatioProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_TimeProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_IndexProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_ImageProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_RewardTypeProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_ContentProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_RewardPackageProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_IsSelectedProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_UserDungeonProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_DungeonScheduleProperty,false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_IsOpeningProperty,false,false,false,false));
        // The second flag is true here and false for every scalar above, matching that this is the
        // sole collection entry.
        list.Add(new ViewModelPropertyInfo(_Enemies,false,true,false,false));
    }
}
