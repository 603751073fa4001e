using System;
using UnityEngine;

using UUF = uFrame.MVVM;
using UUT = System.Threading.Tasks;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Views;

/// <summary>
/// Base view for the whole adventure map; it builds one child view per entry in the Missions
/// collection and exposes the map commands.
/// </summary>
public class AdventureMapViewBase : ViewBase
{
	[UFGroup("Missions")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_Missionsparent")]
	protected Transform _MissionsParent;

	/// <summary>
	/// Passed as the last argument to BindToViewCollection together with _MissionsParent.
	/// </summary>
	[UFGroup("Missions")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_MissionsviewFirst")]
	protected bool _MissionsViewFirst;
	/// <summary>
	/// Enable this to bind to the Missions Event
	/// </summary>
	[UFToggleGroup("Missions")]
	[HideInInspector]
	public bool _BindMissions = true;

	/// <summary>
	/// Enable this to bind to the LoadAllMission event and execute the specified command when the event is triggered.
	/// </summary>
	[UFToggleGroup("LoadAllMission")]
	[HideInInspector]
	public bool _BindLoadAllMission = true;
	/// <summary>
	/// Enable this to bind to the LoadAllMissionComplete event and execute the specified command when the event is triggered.
	/// </summary>
	[UFToggleGroup("LoadAllMissionComplete")]
	[HideInInspector]
	public bool _BindLoadAllMissionComplete = true;
	/// <summary>
	/// Enable this to bind to the MoveToChapter event and execute the specified command when the event is triggered.
	/// </summary>
	[UFToggleGroup("MoveToChapter")]
	[HideInInspector]
	public bool _BindMoveToChapter = true;

	// default identifier of a `AdventureMapView`.
	public override string DefaultIdentifier
	{
		get
		{
			return base.DefaultIdentifier;
		}
	}

	// View Model Type for AdventureMapView is `AdventureMapViewModel`
	public override Type ViewModelType
	{
		get
		{
			return typeof(AdventureMapViewModel);
		}
	}

	/// <summary>
	/// ViewModel
	/// </summary>
	public AdventureMapViewModel AdventureMap
	{
		get
		{
			return ViewModelObject as AdventureMapViewModel;
		}
	}

	/// <summary>
	/// This model adds no serialized properties, so nothing more is copied here.
	/// </summary>
	protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
		// Get the viewmodel and cast it to the correct type
		var viewModel = model as AdventureMapViewModel;	
	}
	
	public override void Bind()
	{
		base.Bind();
		// New mission views are created through MissionsCreateView and placed under
		// _MissionsParent; MissionsAdded and MissionsRemoved follow the changes to the collection.
		if (_BindMissions) ViewBindings.BindToViewCollection(this, AdventureMap.Missions, MissionsCreateView, MissionsAdded, MissionsRemoved, _MissionsParent, _MissionsViewFirst);
		// These three callbacks run after their commands execute, not in place of them.
		if (_BindLoadAllMission) ViewBindings.BindCommandExecuted(this, AdventureMap.LoadAllMission,LoadAllMissionExecuted);
		if (_BindLoadAllMissionComplete) ViewBindings.BindCommandExecuted(this, AdventureMap.LoadAllMissionComplete,LoadAllMissionCompleteExecuted);
		if (_BindMoveToChapter) ViewBindings.BindCommandExecuted(this, AdventureMap.MoveToChapter,MoveToChapterExecuted);
	}

	/// <summary>
	/// Override this to choose a different prefab or view per mission; the cast gives null for
	/// items that are not AdventureMapMissionViewModel.
	/// </summary>
	public virtual ViewBase MissionsCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel as AdventureMapMissionViewModel);
	}
	
	public virtual void MissionsAdded(ViewBase view)
	{
	}
	
	public virtual void MissionsRemoved(ViewBase view)
	{
	}
	
	public virtual void LoadAllMissionExecuted(LoadAllMissionCommand command)
	{
	}
	
	public virtual void LoadAllMissionCompleteExecuted(LoadAllMissionCompleteCommand command)
	{
	}
	
	public virtual void MoveToChapterExecuted(MoveToChapterCommand command)
	{
	}
	
	public virtual void ExecuteLoadAllMissionComplete()
	{
				AdventureMap.LoadAllMissionComplete.OnNext(new LoadAllMissionCompleteCommand() { Sender = AdventureMap, });
		}

	public virtual void ExecuteLoadAllMission()
	{
				AdventureMap.LoadAllMission.OnNext(new LoadAllMissionCommand() { Sender = AdventureMap, });
		}

	/// <summary>
	/// MoveToChapter is sent without an argument; any chapter choice has to come from the handler
	/// side.
	/// </summary>
	public virtual void ExecuteMoveToChapter()
	{
				AdventureMap.MoveToChapter.OnNext(new MoveToChapterCommand() { Sender = AdventureMap, });
		}

	public virtual void ExecuteLoadDataChapter()
	{
				AdventureMap.LoadDataChapter.OnNext(new LoadDataChapterCommand() { Sender = AdventureMap, });
		}

	/// <summary>
	/// Overload that passes an argument with LoadAllMission, unlike the overload above which sends
	/// none.
	/// </summary>
	public virtual void ExecuteLoadAllMission( System.Int64 arg)
	{
				AdventureMap.LoadAllMission.OnNext(new LoadAllMissionCommand() { Sender = AdventureMap,Argument= arg, });
		}
}
