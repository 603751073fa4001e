/*
 * Provides the base view for one mission marker on an adventure map, built on uFrame MVVM. Hidden
 * serialized fields hold starting values that InitializeViewModel copies into an
 * AdventureMapMissionViewModel, turning the two animation view references into their view models.
 * Bind then subscribes the empty virtual Changed hooks to the view model's properties and wires a
 * button to the OnClickMission command, each gated by its own toggle. Subclasses override the
 * hooks to react, and the Execute methods push fresh commands onto the view model's command
 * streams.
 */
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
/// The fields grouped under View Model Properties are serialized but hidden in the inspector. They
/// are only seeds: InitializeViewModel copies them once, and later changes flow from the view model
/// back to the view through the Changed hooks, not through these fields.
/// </summary>
public class AdventureMapMissionViewBase : ViewBase
{
	/// <summary>
	/// Warning 0108, a member hiding an inherited member, is suppressed for every field up to the
	/// matching restore.
	/// </summary>
	[UFGroup("View Model Properties")]
#pragma warning disable 0108
	[HideInInspector]
	[SerializeField]
	public long _BadgeReward;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public HeroTurnDirection _HeroTurnDirection;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public bool _IsEquipType;
	/// <summary>
	/// This holds a view, not a view model; InitializeViewModel resolves it with
	/// ViewService.FetchViewModel and stores the result as HeroAnimation.
	/// </summary>
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public ViewBase _HeroAnimation;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public AdventureMapMissionBossType _MissionType;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public ViewBase _BossAnimation;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public MissionStatus _Status;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public bool _IsBossType;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public int _Stars;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public UnityEngine.Vector3 _Position;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public long _ChapterId;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public int _Index;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public long _MissionId;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public bool _IsOpen;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public bool _IsCurrentPosition;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public string _Name;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public string _Description;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public int _RequireStamina;
	[UFGroup("View Model Properties")]
	[HideInInspector]
	[SerializeField]
	public long _BossId;
#pragma warning restore 0108

	/// <summary>
	/// Each OnlyWhenChanged flag is passed unchanged as the last argument to BindProperty for the
	/// property of the same name. FormerlySerializedAs keeps values saved under the older lowercase
	/// field name.
	/// </summary>
	[UFGroup("HeroAnimation")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_HeroAnimationonlyWhenChanged")]
	protected bool _HeroAnimationOnlyWhenChanged;

	[UFGroup("MissionType")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_MissionTypeonlyWhenChanged")]
	protected bool _MissionTypeOnlyWhenChanged;

	[UFGroup("HeroTurnDirection")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_HeroTurnDirectiononlyWhenChanged")]
	protected bool _HeroTurnDirectionOnlyWhenChanged;

	[UFGroup("BossAnimation")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_BossAnimationonlyWhenChanged")]
	protected bool _BossAnimationOnlyWhenChanged;

	[UFGroup("IsBossType")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_IsBossTypeonlyWhenChanged")]
	protected bool _IsBossTypeOnlyWhenChanged;

	[UFGroup("IsEquipType")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_IsEquipTypeonlyWhenChanged")]
	protected bool _IsEquipTypeOnlyWhenChanged;

	[UFGroup("BadgeReward")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_BadgeRewardonlyWhenChanged")]
	protected bool _BadgeRewardOnlyWhenChanged;

	[UFGroup("Stars")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_StarsonlyWhenChanged")]
	protected bool _StarsOnlyWhenChanged;

	[UFGroup("Status")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_StatusonlyWhenChanged")]
	protected bool _StatusOnlyWhenChanged;

	[UFGroup("Position")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_PositiononlyWhenChanged")]
	protected bool _PositionOnlyWhenChanged;

	[UFGroup("IsCurrentPosition")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_IsCurrentPositiononlyWhenChanged")]
	protected bool _IsCurrentPositionOnlyWhenChanged;

	[UFGroup("IsOpen")]
	[SerializeField]
	[HideInInspector]
	[FormerlySerializedAs("_IsOpenonlyWhenChanged")]
	protected bool _IsOpenOnlyWhenChanged;

	/// <summary>
	/// Enable this to bind to the HeroAnimation Event
	/// </summary>
	[UFToggleGroup("HeroAnimation")]
	[HideInInspector]
	public bool _BindHeroAnimation = true;

	/// <summary>
	/// Enable this to bind to the MissionType Event
	/// </summary>
	[UFToggleGroup("MissionType")]
	[HideInInspector]
	public bool _BindMissionType = true;

	/// <summary>
	/// Enable this to bind to the HeroTurnDirection Event
	/// </summary>
	[UFToggleGroup("HeroTurnDirection")]
	[HideInInspector]
	public bool _BindHeroTurnDirection = true;

	/// <summary>
	/// Enable this to bind to the BossAnimation Event
	/// </summary>
	[UFToggleGroup("BossAnimation")]
	[HideInInspector]
	public bool _BindBossAnimation = true;

	/// <summary>
	/// Enable this to bind to the IsBossType Event
	/// </summary>
	[UFToggleGroup("IsBossType")]
	[HideInInspector]
	public bool _BindIsBossType = true;

	/// <summary>
	/// Enable this to bind to the IsEquipType Event
	/// </summary>
	[UFToggleGroup("IsEquipType")]
	[HideInInspector]
	public bool _BindIsEquipType = true;

	/// <summary>
	/// Enable this to bind to the BadgeReward Event
	/// </summary>
	[UFToggleGroup("BadgeReward")]
	[HideInInspector]
	public bool _BindBadgeReward = true;

	/// <summary>
	/// Enable this to bind to the Stars Event
	/// </summary>
	[UFToggleGroup("Stars")]
	[HideInInspector]
	public bool _BindStars = true;

	/// <summary>
	/// Enable this to bind to the Status Event
	/// </summary>
	[UFToggleGroup("Status")]
	[HideInInspector]
	public bool _BindStatus = true;

	/// <summary>
	/// Enable this to bind to the Position Event
	/// </summary>
	[UFToggleGroup("Position")]
	[HideInInspector]
	public bool _BindPosition = true;

	/// <summary>
	/// Enable this to bind to the IsCurrentPosition Event
	/// </summary>
	[UFToggleGroup("IsCurrentPosition")]
	[HideInInspector]
	public bool _BindIsCurrentPosition = true;

	/// <summary>
	/// Enable this to bind to the IsOpen Event
	/// </summary>
	[UFToggleGroup("IsOpen")]
	[HideInInspector]
	public bool _BindIsOpen = true;
	/// <summary>
	/// Enable this to bind to the OnClickMission event and execute the specified command when the button is clicked.
	/// </summary>
	[UFToggleGroup("OnClickMission")]
	[HideInInspector]
	public bool _BindOnClickMission = true;
	/// <summary>
	/// The button used to bind the event and execute the 'OnClickMission' command when clicked.
	/// </summary>
	[UFGroup("OnClickMission")]
	[HideInInspector]
	[SerializeField]
	[FormerlySerializedAs("_OnClickMissionbutton")]
	protected Button _OnClickMissionButton;

	// default identifier of a `AdventureMapMissionView`.
	public override string DefaultIdentifier
	{
		get
		{
			// The base identifier is returned unchanged; a subclass can override this to give its
			// view a different one.
			return base.DefaultIdentifier;
		}
	}

	// View Model Type for AdventureMapMissionView is `AdventureMapMissionViewModel`
	public override Type ViewModelType
	{
		get
		{
			// Reports the view model type this view works with; InitializeViewModel and the
			// AdventureMapMission property both cast to this same type.
			return typeof(AdventureMapMissionViewModel);
		}
	}

	/// <summary>
	/// ViewModel
	/// </summary>
	public AdventureMapMissionViewModel AdventureMapMission
	{
		get
		{
			// The as cast yields null when no view model is attached or it has another type. Bind
			// and both Execute methods dereference the result, so in that case they throw
			// NullReferenceException.
			return ViewModelObject as AdventureMapMissionViewModel;
		}
	}

	protected override void InitializeViewModel(ViewModel model)
	{
		// The base initialization runs first, and the copies below then set this view's own values
		// on the model.
		base.InitializeViewModel(model);
		
		// Get the viewmodel and cast it to the correct type
		var viewModel = model as AdventureMapMissionViewModel;
		// If model is not an AdventureMapMissionViewModel, viewModel is null and this first
		// assignment throws NullReferenceException.
		viewModel.BadgeReward = this._BadgeReward;
		viewModel.HeroTurnDirection = this._HeroTurnDirection;
		viewModel.IsEquipType = this._IsEquipType;
		// An unassigned view reference leaves HeroAnimation null. Otherwise the referenced view's
		// model is fetched and cast, so a model of another type also ends up as null rather than
		// failing.
		viewModel.HeroAnimation = _HeroAnimation == null ? null : ViewService.FetchViewModel(_HeroAnimation) as HeroAnimationViewModel;
		viewModel.MissionType = this._MissionType;
		// BossAnimation uses the same HeroAnimationViewModel type as HeroAnimation and resolves
		// its view reference the same way.
		viewModel.BossAnimation = _BossAnimation == null ? null : ViewService.FetchViewModel(_BossAnimation) as HeroAnimationViewModel;
		viewModel.Status = this._Status;
		viewModel.IsBossType = this._IsBossType;
		viewModel.Stars = this._Stars;
		viewModel.Position = this._Position;
		// ChapterId, Index, MissionId, Name, Description, RequireStamina and BossId are copied
		// here but have no binding in Bind, so a subclass sees them only by reading the view
		// model.
		viewModel.ChapterId = this._ChapterId;
		viewModel.Index = this._Index;
		viewModel.MissionId = this._MissionId;
		viewModel.IsOpen = this._IsOpen;
		viewModel.IsCurrentPosition = this._IsCurrentPosition;
		viewModel.Name = this._Name;
		viewModel.Description = this._Description;
		viewModel.RequireStamina = this._RequireStamina;
		viewModel.BossId = this._BossId;
	}
	
	public override void Bind()
	{
		// The base Bind runs before these subscriptions are added.
		base.Bind();
		// Each subscription is made only when its _Bind toggle is true. Turning one toggle off
		// drops just that hook and leaves the others in place.
		if (_BindHeroAnimation) ViewBindings.BindProperty(this, AdventureMapMission.HeroAnimationProperty, HeroAnimationChanged, _HeroAnimationOnlyWhenChanged);
		if (_BindMissionType) ViewBindings.BindProperty(this, AdventureMapMission.MissionTypeProperty, MissionTypeChanged, _MissionTypeOnlyWhenChanged);
		if (_BindHeroTurnDirection) ViewBindings.BindProperty(this, AdventureMapMission.HeroTurnDirectionProperty, HeroTurnDirectionChanged, _HeroTurnDirectionOnlyWhenChanged);
		if (_BindBossAnimation) ViewBindings.BindProperty(this, AdventureMapMission.BossAnimationProperty, BossAnimationChanged, _BossAnimationOnlyWhenChanged);
		if (_BindIsBossType) ViewBindings.BindProperty(this, AdventureMapMission.IsBossTypeProperty, IsBossTypeChanged, _IsBossTypeOnlyWhenChanged);
		if (_BindIsEquipType) ViewBindings.BindProperty(this, AdventureMapMission.IsEquipTypeProperty, IsEquipTypeChanged, _IsEquipTypeOnlyWhenChanged);
		if (_BindBadgeReward) ViewBindings.BindProperty(this, AdventureMapMission.BadgeRewardProperty, BadgeRewardChanged, _BadgeRewardOnlyWhenChanged);
		if (_BindStars) ViewBindings.BindProperty(this, AdventureMapMission.StarsProperty, StarsChanged, _StarsOnlyWhenChanged);
		if (_BindStatus) ViewBindings.BindProperty(this, AdventureMapMission.StatusProperty, StatusChanged, _StatusOnlyWhenChanged);
		if (_BindPosition) ViewBindings.BindProperty(this, AdventureMapMission.PositionProperty, PositionChanged, _PositionOnlyWhenChanged);
		if (_BindIsCurrentPosition) ViewBindings.BindProperty(this, AdventureMapMission.IsCurrentPositionProperty, IsCurrentPositionChanged, _IsCurrentPositionOnlyWhenChanged);
		if (_BindIsOpen) ViewBindings.BindProperty(this, AdventureMapMission.IsOpenProperty, IsOpenChanged, _IsOpenOnlyWhenChanged);
		// Clicks on this button drive the same OnClickMission command that ExecuteOnClickMission
		// pushes to.
		if (_BindOnClickMission) this.BindButtonToCommand(_OnClickMissionButton, AdventureMapMission.OnClickMission);
	}

	/// <summary>
	/// This is an empty hook that receives the new value once Bind has subscribed it; override it
	/// to update visuals. The other Changed methods below work the same way for their own property.
	/// </summary>
	public virtual void HeroAnimationChanged(HeroAnimationViewModel arg1)
	{
	}

	public virtual void MissionTypeChanged(AdventureMapMissionBossType arg1)
	{
	}

	public virtual void HeroTurnDirectionChanged(HeroTurnDirection arg1)
	{
	}

	/// <summary>
	/// This receives a HeroAnimationViewModel, the same type as HeroAnimationChanged, because both
	/// view model properties share that type.
	/// </summary>
	public virtual void BossAnimationChanged(HeroAnimationViewModel arg1)
	{
	}

	public virtual void IsBossTypeChanged(bool arg1)
	{
	}

	public virtual void IsEquipTypeChanged(bool arg1)
	{
	}

	/// <summary>
	/// BadgeReward is a long, matching the _BadgeReward field copied in InitializeViewModel.
	/// </summary>
	public virtual void BadgeRewardChanged(long arg1)
	{
	}

	public virtual void StarsChanged(int arg1)
	{
	}

	public virtual void StatusChanged(MissionStatus arg1)
	{
	}

	/// <summary>
	/// The value received here is the view model's Position, which InitializeViewModel first seeded
	/// from the serialized _Position.
	/// </summary>
	public virtual void PositionChanged(UnityEngine.Vector3 arg1)
	{
	}

	public virtual void IsCurrentPositionChanged(bool arg1)
	{
	}

	public virtual void IsOpenChanged(bool arg1)
	{
	}
	
	/// <summary>
	/// No binding in Bind refers to LoadMissionData, so in this code this method is how the command
	/// is sent.
	/// </summary>
	public virtual void ExecuteLoadMissionData()
	{
				// Each call builds a new command with the view model as Sender and emits it
				// through OnNext, so calling this twice sends two separate commands.
				AdventureMapMission.LoadMissionData.OnNext(new LoadMissionDataCommand() { Sender = AdventureMapMission, });
		}

	/// <summary>
	/// This sends the same command as a click on _OnClickMissionButton, which lets code trigger it
	/// without the button.
	/// </summary>
	public virtual void ExecuteOnClickMission()
	{
				// As with LoadMissionData, a new command carrying the view model as Sender is
				// built on every call.
				AdventureMapMission.OnClickMission.OnNext(new OnClickMissionCommand() { Sender = AdventureMapMission, });
		}

}
