/*
 * Connects a room detail view to a RoomInfoDetailViewModel. InitializeViewModel seeds RoomName and
 * IsHost. Bind subscribes to those two properties, the Players collection and the LoadAllPlayers
 * command, each only when its _Bind flag is set. ExecuteLoadRoomInfo and ExecuteLoadAllPlayers
 * send commands through the view model's LoadRoomInfo and LoadAllPlayers signals, and only
 * LoadAllPlayers has an Executed handler wired here.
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
	/// A ViewModel wrapper class that is used in view bindings for RoomInfoDetailViewModel.
	/// </summary>
	public partial class RoomInfoDetailViewBase : uFrame.MVVM.Views.ViewBase  {
		#region Serializable Members
	
		/// <summary>
		/// Starting values read only in InitializeViewModel.
		/// </summary>
		[SerializeField]
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _RoomName;

		[UFGroup("View Model Properties")]
		[HideInInspector]
		[SerializeField]
		public bool _IsHost;

		/// <summary>
		/// Passed as the last argument of the matching BindProperty calls. FormerlySerializedAs
		/// loads values saved under the lowercase "onlyWhenChanged" names.
		/// </summary>
		[FormerlySerializedAs("_IsHostonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("IsHost")]
		protected bool _IsHostOnlyWhenChanged = false;

		[FormerlySerializedAs("_RoomNameonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("RoomName")]
		protected bool _RoomNameOnlyWhenChanged = false;

		/// <summary>
		/// Passed as the parent argument of the Players collection binding, with _PlayersViewFirst
		/// as its view-first argument.
		/// </summary>
		[FormerlySerializedAs("_Playersparent")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("Players")]
		protected Transform _PlayersParent;

		[FormerlySerializedAs("_PlayersviewFirst")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("Players")]
		protected bool _PlayersViewFirst = false;

		#endregion
	
		#region Public Members
	
		#region Editor Data

		/// <summary>
		/// Read once in Bind. A false flag means that binding and its handler are skipped.
		/// </summary>
		[HideInInspector]
			[UFToggleGroup("IsHost")]
			public bool _BindIsHost = true;

			[HideInInspector]
			[UFToggleGroup("RoomName")]
			public bool _BindRoomName = true;

			[HideInInspector]
			[UFToggleGroup("Players")]
			public bool _BindPlayers = true;

			[HideInInspector]
			[UFToggleGroup("LoadAllPlayers")]
			public bool _BindLoadAllPlayers = true;

		#endregion
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
	    public override Type ViewModelType {
			get {
				return typeof(RoomInfoDetailViewModel);
			}
	    }
		
		public RoomInfoDetailViewModel RoomInfoDetail {
			get {
				// Null when no RoomInfoDetailViewModel is attached. Bind and both Execute methods
				// dereference it without a check.
				return ViewModelObject as RoomInfoDetailViewModel;
			}
	    }
	
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel(model);
					// The model must be a RoomInfoDetailViewModel, otherwise vm is null and the
					// next assignment throws.
					var vm = model as RoomInfoDetailViewModel;
					vm.RoomName = _RoomName;
					vm.IsHost = _IsHost;
		}
		
		public override void Bind()
        {
	        base.Bind();
			
				if (_BindIsHost)
				{
					ViewBindings.BindProperty(this, RoomInfoDetail.IsHostProperty, IsHostChanged, _IsHostOnlyWhenChanged);
				}

				if (_BindRoomName)
				{
					ViewBindings.BindProperty(this, RoomInfoDetail.RoomNameProperty, RoomNameChanged, _RoomNameOnlyWhenChanged);
				}

				if (_BindPlayers)
				{
					// PlayersCreateView builds each player view. PlayersAdded and PlayersRemoved
					// are the add and remove callbacks and are empty by default.
					ViewBindings.BindToViewCollection(this, RoomInfoDetail.Players, PlayersCreateView, PlayersAdded, PlayersRemoved, _PlayersParent, _PlayersViewFirst);
				}
	
				if (_BindLoadAllPlayers)
				{
					ViewBindings.BindCommandExecuted(this, RoomInfoDetail.LoadAllPlayers, LoadAllPlayersExecuted);
				}
        }
		
		public virtual void IsHostChanged(bool arg1)
		{
		}

		public virtual void RoomNameChanged(string arg1)
		{
		}

		public virtual ViewBase PlayersCreateView(ViewModel viewModel)
		{
			return InstantiateView(viewModel);
		}

		public virtual void PlayersAdded(ViewBase view)
		{
		}

		public virtual void PlayersRemoved(ViewBase view)
		{
		}
	
		public virtual void LoadAllPlayersExecuted(LoadAllPlayersCommand command)
		{
		}

		public virtual void ExecuteLoadRoomInfo()
		{
			// Pushes a LoadRoomInfoCommand onto the view model's LoadRoomInfo signal with the view
			// model as Sender. Bind wires no handler of this view to that signal.
			RoomInfoDetail.LoadRoomInfo.OnNext(new LoadRoomInfoCommand() { Sender = RoomInfoDetail });
		}
	
		public virtual void ExecuteLoadAllPlayers()
		{
			// Pushes a LoadAllPlayersCommand with only the Sender set. LoadAllPlayersExecuted
			// receives it when _BindLoadAllPlayers was true at Bind.
			RoomInfoDetail.LoadAllPlayers.OnNext(new LoadAllPlayersCommand() { Sender = RoomInfoDetail });
		}


		#endregion

	}
