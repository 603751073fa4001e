/*
 * Connects a player detail view to a PlayerMultiDetailViewModel. InitializeViewModel copies eight
 * serialized values into the view model. Bind then wires seven property handlers, the Heroes
 * collection and the LoadPlayerMultiDetail command, each gated by its own _Bind flag. The property
 * handlers and the collection add and remove hooks are empty virtual methods, so their visible
 * effect comes from overrides; HeroesCreateView is the one callback with a default body. The two
 * ExecuteLoadPlayerMultiDetail overloads send the command back through the view model with the
 * view model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

	/// <summary>
	/// A ViewModel wrapper class that is used in view bindings for PlayerMultiDetailViewModel.
	/// </summary>
	public partial class PlayerMultiDetailViewBase : uFrame.MVVM.Views.ViewBase  {
		#region Serializable Members
	
		/// <summary>
		/// Starting values for the view model. They are read only by InitializeViewModel, and
		/// nothing in Bind reads them.
		/// </summary>
		[SerializeField]
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		
		public bool _IsReady;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public bool _IsEmpty;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		
		public long _Avatar;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public bool _IsHost;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public bool _EnableKick;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		
		public string _PlayerName;

		/// <summary>
		/// Copied into the view model's Properties. Unlike the other values, it has no binding or
		/// _Bind flag.
		/// </summary>
		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public int _Properties;

		[UFGroup("View Model Properties")]
		[SerializeField]
		[HideInInspector]
		public bool _IsOwner;

		/// <summary>
		/// Each OnlyWhenChanged flag is passed as the last argument of the matching BindProperty
		/// call in Bind. FormerlySerializedAs maps values saved under the lowercase
		/// "onlyWhenChanged" names onto these fields.
		/// </summary>
		[FormerlySerializedAs("_IsReadyonlyWhenChanged")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("IsReady")]
		protected bool _IsReadyOnlyWhenChanged = false;

		/// <summary>
		/// Serialized together with _HeroesViewFirst so the Heroes collection binding gets its
		/// parent transform and view-first setting from the inspector.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("_Heroesparent")]
		[HideInInspector]
		[UFGroup("Heroes")]
		protected Transform _HeroesParent;

		[FormerlySerializedAs("_HeroesviewFirst")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("Heroes")]
		protected bool _HeroesViewFirst = false;

		[FormerlySerializedAs("_PlayerNameonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("PlayerName")]
		protected bool _PlayerNameOnlyWhenChanged = false;

		[FormerlySerializedAs("_IsEmptyonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("IsEmpty")]
		protected bool _IsEmptyOnlyWhenChanged = false;

		[FormerlySerializedAs("_EnableKickonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("EnableKick")]
		protected bool _EnableKickOnlyWhenChanged = false;

		[FormerlySerializedAs("_IsHostonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("IsHost")]
		protected bool _IsHostOnlyWhenChanged = false;

		[FormerlySerializedAs("_AvataronlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("Avatar")]
		protected bool _AvatarOnlyWhenChanged = false;

		[FormerlySerializedAs("_IsOwneronlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("IsOwner")]
		protected bool _IsOwnerOnlyWhenChanged = false;

		#endregion
	
		#region Public Members
	
		#region Editor Data

		/// <summary>
		/// Read once in Bind. A false flag skips that binding, so the matching handler is never
		/// called by it.
		/// </summary>
		[HideInInspector]
			[UFToggleGroup("EnableKick")]
			public bool _BindEnableKick = true;

			[HideInInspector]
			[UFToggleGroup("IsHost")]
			public bool _BindIsHost = true;

			[HideInInspector]
			[UFToggleGroup("Avatar")]
			public bool _BindAvatar = true;

			[HideInInspector]
			[UFToggleGroup("IsOwner")]
			public bool _BindIsOwner = true;

			[HideInInspector]
			[UFToggleGroup("IsReady")]
			public bool _BindIsReady = true;

			[HideInInspector]
			[UFToggleGroup("LoadPlayerMultiDetail")]
			public bool _BindLoadPlayerMultiDetail = true;

			[HideInInspector]
			[UFToggleGroup("Heroes")]
			public bool _BindHeroes = true;

			[HideInInspector]
			[UFToggleGroup("PlayerName")]
			public bool _BindPlayerName = true;

			[HideInInspector]
			[UFToggleGroup("IsEmpty")]
			public bool _BindIsEmpty = true;

		#endregion
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
	    public override Type ViewModelType {
			get {
				return typeof(PlayerMultiDetailViewModel);
			}
	    }
		
		/// <summary>
		/// The as cast returns null when no PlayerMultiDetailViewModel is attached. Bind and the
		/// Execute methods use it without a check.
		/// </summary>
		public PlayerMultiDetailViewModel PlayerMultiDetail {
			get {
				return ViewModelObject as PlayerMultiDetailViewModel;
			}
	    }
	
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel(model);
					// The model must be a PlayerMultiDetailViewModel. Any other type makes vm
					// null, and the first assignment throws before any value is copied.
					var vm = model as PlayerMultiDetailViewModel;
					vm.IsReady = _IsReady;
					vm.IsEmpty = _IsEmpty;
					vm.Avatar = _Avatar;
					vm.IsHost = _IsHost;
					vm.EnableKick = _EnableKick;
					vm.PlayerName = _PlayerName;
					vm.Properties = _Properties;
					vm.IsOwner = _IsOwner;
		}
		
		public override void Bind()
        {
	        base.Bind();
			
				if (_BindEnableKick)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.EnableKickProperty, EnableKickChanged, _EnableKickOnlyWhenChanged);
				}

				if (_BindIsHost)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.IsHostProperty, IsHostChanged, _IsHostOnlyWhenChanged);
				}

				if (_BindAvatar)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.AvatarProperty, AvatarChanged, _AvatarOnlyWhenChanged);
				}

				if (_BindIsOwner)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.IsOwnerProperty, IsOwnerChanged, _IsOwnerOnlyWhenChanged);
				}

				if (_BindIsReady)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.IsReadyProperty, IsReadyChanged, _IsReadyOnlyWhenChanged);
				}
	
				if (_BindLoadPlayerMultiDetail)
				{
					// LoadPlayerMultiDetailExecuted receives every command on this signal,
					// including the ones sent by the ExecuteLoadPlayerMultiDetail overloads below.
					ViewBindings.BindCommandExecuted(this, PlayerMultiDetail.LoadPlayerMultiDetail, LoadPlayerMultiDetailExecuted);
				}
	
				if (_BindHeroes)
				{
					// HeroesCreateView builds each hero item view. HeroesAdded and HeroesRemoved
					// are passed as the add and remove callbacks, with _HeroesParent and
					// _HeroesViewFirst as the parent and view-first arguments.
					ViewBindings.BindToViewCollection(this, PlayerMultiDetail.Heroes, HeroesCreateView, HeroesAdded, HeroesRemoved, _HeroesParent, _HeroesViewFirst);
				}

				if (_BindPlayerName)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.PlayerNameProperty, PlayerNameChanged, _PlayerNameOnlyWhenChanged);
				}

				if (_BindIsEmpty)
				{
					ViewBindings.BindProperty(this, PlayerMultiDetail.IsEmptyProperty, IsEmptyChanged, _IsEmptyOnlyWhenChanged);
				}
        }
		
		public virtual void EnableKickChanged(bool arg1)
		{
		}

		public virtual void IsHostChanged(bool arg1)
		{
		}

		public virtual void AvatarChanged(long arg1)
		{
		}

		public virtual void IsOwnerChanged(bool arg1)
		{
		}

		public virtual void IsReadyChanged(bool arg1)
		{
		}
	
		public virtual void LoadPlayerMultiDetailExecuted(LoadPlayerMultiDetailCommand command)
		{
		}

		public virtual ViewBase HeroesCreateView(ViewModel viewModel)
		{
			// By default, builds the hero item view from its view model via the base
			// InstantiateView.
			return InstantiateView(viewModel);
		}

		public virtual void HeroesAdded(ViewBase view)
		{
		}

		public virtual void HeroesRemoved(ViewBase view)
		{
		}

		public virtual void PlayerNameChanged(string arg1)
		{
		}

		public virtual void IsEmptyChanged(bool arg1)
		{
		}

		public virtual void ExecuteLoadPlayerMultiDetail()
		{
			// Sends a command that carries only the Sender and leaves Argument unset.
			PlayerMultiDetail.LoadPlayerMultiDetail.OnNext(new LoadPlayerMultiDetailCommand() { Sender = PlayerMultiDetail });
		}
	
		public virtual void ExecuteLoadPlayerMultiDetail(bool arg)
		{
			// Sends the same command with Argument set. For example,
			// ExecuteLoadPlayerMultiDetail(true) delivers Argument = true to every subscriber of
			// LoadPlayerMultiDetail.
			PlayerMultiDetail.LoadPlayerMultiDetail.OnNext(new LoadPlayerMultiDetailCommand() { Sender = PlayerMultiDetail, Argument = arg });
		}


		#endregion

	}
