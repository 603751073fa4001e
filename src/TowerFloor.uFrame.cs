	/*
	 * Connects one tower floor entry's TowerFloorViewModel to a Unity view through uFrame MVVM.
	 * InitializeViewModel copies the serialized inspector fields into a new view model and
	 * resolves _Reward to a MissionRewardViewModel through ViewService. Bind then links each
	 * property, and the ReloadTowerFloor command, to an empty virtual handler whenever its _Bind
	 * flag is on. Subclasses override those handlers. ExecuteReloadTowerFloor and
	 * ExecuteSelectFloor push new commands with the floor view model as sender.
	 */
	using System;
	using uFrame.MVVM;
	using uFrame.MVVM.Attributes;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.Views;
	using UniRx;
	using UnityEngine;
	public class TowerFloorViewBase : uFrame.MVVM.Views.ViewBase {
		
		/// <summary>
		/// These six fields are read only in InitializeViewModel to seed a new view model. Nothing
		/// here writes view model changes back into them.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[SerializeField()]
		[UFGroup("View Model Properties")]
		public int _Index;
		
		[SerializeField()]
		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
		public ViewBase _Reward;
		
		[SerializeField()]
		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
		public UserInfo _Friend;
		
		[UnityEngine.HideInInspector()]
		[SerializeField()]
		[UFGroup("View Model Properties")]
		public bool _IsClear;
		
		[UnityEngine.HideInInspector()]
		[SerializeField()]
		[UFGroup("View Model Properties")]
		public UserTowerStage _Stage;
		
		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
		[SerializeField()]
		public bool _IsSelect;
		
		/// <summary>
		/// Each OnlyWhenChanged flag defaults to false and is passed to BindProperty for its own
		/// property. FormerlySerializedAs makes Unity load values saved under the lower-case field
		/// name.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[UFGroup("Stage")]
		[UnityEngine.Serialization.FormerlySerializedAs("_StageonlyWhenChanged")]
		[UnityEngine.SerializeField()]
		protected bool _StageOnlyWhenChanged;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_IsClearonlyWhenChanged")]
		[UFGroup("IsClear")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _IsClearOnlyWhenChanged;
		
		[UnityEngine.HideInInspector()]
		[UFGroup("Index")]
		[UnityEngine.Serialization.FormerlySerializedAs("_IndexonlyWhenChanged")]
		[UnityEngine.SerializeField()]
		protected bool _IndexOnlyWhenChanged;
		
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UnityEngine.Serialization.FormerlySerializedAs("_IsSelectonlyWhenChanged")]
		[UFGroup("IsSelect")]
		protected bool _IsSelectOnlyWhenChanged;
		
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_RewardonlyWhenChanged")]
		[UFGroup("Reward")]
		protected bool _RewardOnlyWhenChanged;
		
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("Friend")]
		[UnityEngine.Serialization.FormerlySerializedAs("_FriendonlyWhenChanged")]
		protected bool _FriendOnlyWhenChanged;
		
		/// <summary>
		/// Each _Bind flag defaults to true. Turning one off makes Bind skip that subscription, so
		/// its handler is never called from this view.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Stage")]
		public bool _BindStage = true;
		
		[UFToggleGroup("IsClear")]
		[UnityEngine.HideInInspector()]
		public bool _BindIsClear = true;
		
		[UFToggleGroup("ReloadTowerFloor")]
		[UnityEngine.HideInInspector()]
		public bool _BindReloadTowerFloor = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Index")]
		public bool _BindIndex = true;
		
		[UFToggleGroup("IsSelect")]
		[UnityEngine.HideInInspector()]
		public bool _BindIsSelect = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Reward")]
		public bool _BindReward = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Friend")]
		public bool _BindFriend = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(TowerFloorViewModel);
			}
		}
		
		/// <summary>
		/// Casts ViewModelObject on every access. A null view model yields null, and another type
		/// throws InvalidCastException.
		/// </summary>
		public TowerFloorViewModel TowerFloor {
			get {
				return ((TowerFloorViewModel)(ViewModelObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			TowerFloorViewModel towerFloorObject = ((TowerFloorViewModel)(model));
			towerFloorObject.Index = _Index;
			// A null _Reward leaves Reward null. So does a fetched view model that is not a
			// MissionRewardViewModel, because of the as cast.
			towerFloorObject.Reward = ((_Reward == null) ? null : (ViewService.FetchViewModel(_Reward) as MissionRewardViewModel));
			towerFloorObject.Friend = this._Friend;
			towerFloorObject.IsClear = this._IsClear;
			towerFloorObject.Stage = this._Stage;
			towerFloorObject.IsSelect = this._IsSelect;
		}
		
		/// <summary>
		/// Calls base.Bind before reading TowerFloor, so a view model must already be attached.
		/// Subscriptions are then made in declaration order, starting with Stage.
		/// </summary>
		public override void Bind() {
			base.Bind();
			if (_BindStage) {
				ViewBindings.BindProperty<UserTowerStage>(this, TowerFloor.StageProperty, StageChanged, _StageOnlyWhenChanged) ;
			}
			if (_BindIsClear) {
				ViewBindings.BindProperty<bool>(this, TowerFloor.IsClearProperty, IsClearChanged, _IsClearOnlyWhenChanged) ;
			}
			if (_BindReloadTowerFloor) {
				ViewBindings.BindCommandExecuted<ReloadTowerFloorCommand>(this, TowerFloor.ReloadTowerFloor, ReloadTowerFloorExecuted);
			}
			if (_BindIndex) {
				ViewBindings.BindProperty<int>(this, TowerFloor.IndexProperty, IndexChanged, _IndexOnlyWhenChanged) ;
			}
			if (_BindIsSelect) {
				ViewBindings.BindProperty<bool>(this, TowerFloor.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged) ;
			}
			if (_BindReward) {
				ViewBindings.BindProperty<MissionRewardViewModel>(this, TowerFloor.RewardProperty, RewardChanged, _RewardOnlyWhenChanged) ;
			}
			if (_BindFriend) {
				ViewBindings.BindProperty<UserInfo>(this, TowerFloor.FriendProperty, FriendChanged, _FriendOnlyWhenChanged) ;
			}
		}
		
		/// <summary>
		/// The handlers below are empty here. Subclasses override the ones they use, and each is
		/// wired only if its _Bind flag was on when Bind ran.
		/// </summary>
		public virtual void StageChanged(UserTowerStage arg1) {
			
		}
		
		public virtual void IsClearChanged(bool arg1) {
			
		}
		
		public virtual void ReloadTowerFloorExecuted(ReloadTowerFloorCommand command) {
			
		}
		
		public virtual void IndexChanged(int arg1) {
			
		}
		
		public virtual void IsSelectChanged(bool arg1) {
			
		}
		
		public virtual void RewardChanged(MissionRewardViewModel arg1) {
			
		}
		
		public virtual void FriendChanged(UserInfo arg1) {
			
		}
		
		public virtual void ExecuteReloadTowerFloor() {
			this.TowerFloor.ReloadTowerFloor.OnNext(new ReloadTowerFloorCommand() {Sender = TowerFloor});
		}
		
		/// <summary>
		/// Unlike ReloadTowerFloor, SelectFloor has no Executed handler bound in this class.
		/// Sending it only pushes the command onto the view model's SelectFloor stream.
		/// </summary>
		public virtual void ExecuteSelectFloor() {
			this.TowerFloor.SelectFloor.OnNext(new SelectFloorCommand() {Sender = TowerFloor});
		}
	}
