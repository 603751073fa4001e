	/*
	 * Connects a castle tower view model to a Unity view through uFrame MVVM. When a view model is
	 * initialized, the serialized inspector fields seed its Stage, Enemy and Hero values, and
	 * Enemy and Hero are resolved from other views through ViewService. Bind then links each
	 * command stream or property whose _Bind flag is on to an empty virtual handler that
	 * subclasses override. The Execute methods push new commands onto the view model's command
	 * streams with the view model as sender. Binding, handlers and Execute calls all work through
	 * the one view model returned by CastleTower.
	 */
	using System;
	using uFrame.MVVM;
	using uFrame.MVVM.Attributes;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.Views;
	using UniRx;
	using UnityEngine;
	public class CastleTowerViewBase : uFrame.MVVM.Views.ViewBase {
		
		/// <summary>
		/// _Stage, _Enemy and _Hero are read only in InitializeViewModel, where they seed a new
		/// view model; nothing here writes view model changes back into them.
		/// </summary>
		[UnityEngine.HideInInspector()]
		[UFGroup("View Model Properties")]
		[SerializeField()]
		public UserTowerStage _Stage;
		
		[SerializeField()]
		[UnityEngine.HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _Enemy;
		
		[SerializeField()]
		[UnityEngine.HideInInspector()]
		[UFGroup("View Model Properties")]
		public ViewBase _Hero;
		
		/// <summary>
		/// Each OnlyWhenChanged flag defaults to false and is passed as the last argument of
		/// BindProperty for its property. FormerlySerializedAs makes Unity load values saved under
		/// the lower-case field name into this field.
		/// </summary>
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_HeroonlyWhenChanged")]
		[UFGroup("Hero")]
		protected bool _HeroOnlyWhenChanged;
		
		[UFGroup("Stage")]
		[UnityEngine.Serialization.FormerlySerializedAs("_StageonlyWhenChanged")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		protected bool _StageOnlyWhenChanged;
		
		[UnityEngine.SerializeField()]
		[UFGroup("Enemy")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_EnemyonlyWhenChanged")]
		protected bool _EnemyOnlyWhenChanged;
		
		/// <summary>
		/// Each _Bind flag defaults to true. When one is false, Bind skips that subscription, so
		/// the matching handler is never called from this view.
		/// </summary>
		[UFToggleGroup("ReloadTower")]
		[UnityEngine.HideInInspector()]
		public bool _BindReloadTower = true;
		
		[UFToggleGroup("ShowTowerDetail")]
		[UnityEngine.HideInInspector()]
		public bool _BindShowTowerDetail = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("ShowTowerRewards")]
		public bool _BindShowTowerRewards = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Hero")]
		public bool _BindHero = true;
		
		[UFToggleGroup("CompleteAllStage")]
		[UnityEngine.HideInInspector()]
		public bool _BindCompleteAllStage = true;
		
		[UFToggleGroup("Stage")]
		[UnityEngine.HideInInspector()]
		public bool _BindStage = true;
		
		[UnityEngine.HideInInspector()]
		[UFToggleGroup("Enemy")]
		public bool _BindEnemy = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(CastleTowerViewModel);
			}
		}
		
		/// <summary>
		/// Casts ViewModelObject on every access. A null view model gives null, and a view model of
		/// another type throws InvalidCastException.
		/// </summary>
		public CastleTowerViewModel CastleTower {
			get {
				return ((CastleTowerViewModel)(ViewModelObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			// A null _Enemy or _Hero leaves the matching property null. A fetched view model that
			// is not a HeroAnimationViewModel also gives null, because the as cast does not throw.
			CastleTowerViewModel castleObject = ((CastleTowerViewModel)(model));
			castleObject.Stage = this._Stage;
			castleObject.Enemy = ((_Enemy == null) ? null : (ViewService.FetchViewModel(_Enemy) as HeroAnimationViewModel));
			castleObject.Hero = ((_Hero == null) ? null : (ViewService.FetchViewModel(_Hero) as HeroAnimationViewModel));
		}
		
		/// <summary>
		/// Calls base.Bind before anything reads CastleTower, so a view model must already be
		/// attached. The subscriptions are then made in declaration order.
		/// </summary>
		public override void Bind() {
			base.Bind();
			if (_BindReloadTower) {
				ViewBindings.BindCommandExecuted<ReloadTowerCommand>(this, CastleTower.ReloadTower, ReloadTowerExecuted);
			}
			if (_BindShowTowerDetail) {
				ViewBindings.BindCommandExecuted<ShowTowerDetailCommand>(this, CastleTower.ShowTowerDetail, ShowTowerDetailExecuted);
			}
			if (_BindShowTowerRewards) {
				ViewBindings.BindCommandExecuted<ShowTowerRewardsCommand>(this, CastleTower.ShowTowerRewards, ShowTowerRewardsExecuted);
			}
			if (_BindHero) {
				ViewBindings.BindProperty<HeroAnimationViewModel>(this, CastleTower.HeroProperty, HeroChanged, _HeroOnlyWhenChanged) ;
			}
			if (_BindCompleteAllStage) {
				ViewBindings.BindCommandExecuted<CompleteAllStageCommand>(this, CastleTower.CompleteAllStage, CompleteAllStageExecuted);
			}
			if (_BindStage) {
				ViewBindings.BindProperty<UserTowerStage>(this, CastleTower.StageProperty, StageChanged, _StageOnlyWhenChanged) ;
			}
			if (_BindEnemy) {
				ViewBindings.BindProperty<HeroAnimationViewModel>(this, CastleTower.EnemyProperty, EnemyChanged, _EnemyOnlyWhenChanged) ;
			}
		}
		
		/// <summary>
		/// The handlers below do nothing here. A subclass overrides the ones it needs, and each one
		/// is wired only if its _Bind flag was true when Bind ran.
		/// </summary>
		public virtual void ReloadTowerExecuted(ReloadTowerCommand command) {
			
		}
		
		public virtual void ShowTowerDetailExecuted(ShowTowerDetailCommand command) {
			
		}
		
		public virtual void ShowTowerRewardsExecuted(ShowTowerRewardsCommand command) {
			
		}
		
		public virtual void HeroChanged(HeroAnimationViewModel arg1) {
			
		}
		
		public virtual void CompleteAllStageExecuted(CompleteAllStageCommand command) {
			
		}
		
		public virtual void StageChanged(UserTowerStage arg1) {
			
		}
		
		public virtual void EnemyChanged(HeroAnimationViewModel arg1) {
			
		}
		
		/// <summary>
		/// Each Execute method builds a fresh command with Sender set to the view model and pushes
		/// it with OnNext. It goes onto the same stream that Bind subscribed to for the matching
		/// Executed handler.
		/// </summary>
		public virtual void ExecuteCompleteAllStage() {
			this.CastleTower.CompleteAllStage.OnNext(new CompleteAllStageCommand() {Sender = CastleTower});
		}
		
		public virtual void ExecuteReloadTower() {
			this.CastleTower.ReloadTower.OnNext(new ReloadTowerCommand() {Sender = CastleTower});
		}
		
		public virtual void ExecuteShowTowerDetail() {
			this.CastleTower.ShowTowerDetail.OnNext(new ShowTowerDetailCommand() {Sender = CastleTower});
		}
		
		public virtual void ExecuteShowTowerRewards() {
			this.CastleTower.ShowTowerRewards.OnNext(new ShowTowerRewardsCommand() {Sender = CastleTower});
		}
	}
