/*
 * Connects a lobby view to a LobbyViewModel. InitializeViewModel seeds the view model from
 * serialized inspector values. Bind then subscribes the view to the CurrentPage property, the
 * RoomInfo collection and four commands, each only when its _Bind flag is true. Every callback
 * Bind wires is an empty virtual method except RoomInfoCreateView, so any visible effect comes
 * from overrides. The Execute methods send commands back the other way with the view model as
 * Sender, and both InitializeViewModel and Bind dereference a LobbyViewModel without a null check.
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
	/// A ViewModel wrapper class that is used in view bindings for LobbyViewModel.
	/// </summary>
	public partial class LobbyViewBase : uFrame.MVVM.Views.ViewBase  {
		#region Serializable Members
	
		/// <summary>
		/// Starting value for the view model's CurrentPage. It is read only in InitializeViewModel,
		/// not by Bind.
		/// </summary>
		[SerializeField]
		
		[UFGroup("View Model Properties")]
		[HideInInspector]
		
		public int _CurrentPage;

		/// <summary>
		/// Passed as the last argument of the CurrentPage BindProperty call. FormerlySerializedAs
		/// lets Unity load values saved under the lowercase "onlyWhenChanged" name into this field.
		/// </summary>
		[FormerlySerializedAs("_CurrentPageonlyWhenChanged")]

		[UFGroup("CurrentPage")]
		[SerializeField]
		[HideInInspector]
		protected bool _CurrentPageOnlyWhenChanged = false;

		/// <summary>
		/// Passed as the parent argument of the RoomInfo collection binding, next to
		/// _RoomInfoViewFirst as its view-first argument.
		/// </summary>
		[FormerlySerializedAs("_RoomInfoparent")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("RoomInfo")]
		protected Transform _RoomInfoParent;

		[FormerlySerializedAs("_RoomInfoviewFirst")]
		[HideInInspector]
		[SerializeField]
		[UFGroup("RoomInfo")]
		protected bool _RoomInfoViewFirst = false;

		#endregion
	
		#region Public Members
	
		#region Editor Data

		/// <summary>
		/// Bind reads these flags once. A false flag skips that subscription entirely, and changing
		/// a flag later has no effect until Bind runs again.
		/// </summary>
		[HideInInspector]
			[UFToggleGroup("CurrentPage")]
			public bool _BindCurrentPage = true;

			[HideInInspector]
			[UFToggleGroup("RoomInfo")]
			public bool _BindRoomInfo = true;
	
			[HideInInspector]
			[UFToggleGroup("JoinRoom")]
			public bool _BindJoinRoom = true;
	
			[HideInInspector]
			[UFToggleGroup("SearchRoom")]
			public bool _BindSearchRoom = true;
	
			[HideInInspector]
			[UFToggleGroup("OpentCreateRoom")]
			public bool _BindOpentCreateRoom = true;
	
			[HideInInspector]
			[UFToggleGroup("LoadRoomInfo")]
			public bool _BindLoadRoomInfo = true;

		#endregion
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
	    public override Type ViewModelType {
			get {
				return typeof(LobbyViewModel);
			}
	    }
		
		/// <summary>
		/// Null when no view model is attached or it is of another type, because of the as cast.
		/// </summary>
		public LobbyViewModel Lobby {
			get {
				return ViewModelObject as LobbyViewModel;
			}
	    }
	
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel(model);
					// The as cast yields null for any other view model type, so the next line
					// would throw. The model passed in must be a LobbyViewModel.
					var vm = model as LobbyViewModel;
					vm.CurrentPage = _CurrentPage;
		}
		
		public override void Bind()
        {
	        base.Bind();
			
				if (_BindCurrentPage)
				{
					ViewBindings.BindProperty(this, Lobby.CurrentPageProperty, CurrentPageChanged, _CurrentPageOnlyWhenChanged);
				}

				if (_BindRoomInfo)
				{
					// RoomInfoCreateView builds a view for each collection item. RoomInfoAdded and
					// RoomInfoRemoved are passed as the add and remove callbacks and are empty by
					// default.
					ViewBindings.BindToViewCollection(this, Lobby.RoomInfo, RoomInfoCreateView, RoomInfoAdded, RoomInfoRemoved, _RoomInfoParent, _RoomInfoViewFirst);
				}
	
				if (_BindJoinRoom)
				{
					ViewBindings.BindCommandExecuted(this, Lobby.JoinRoom, JoinRoomExecuted);
				}
	
				if (_BindSearchRoom)
				{
					ViewBindings.BindCommandExecuted(this, Lobby.SearchRoom, SearchRoomExecuted);
				}
	
				if (_BindOpentCreateRoom)
				{
					ViewBindings.BindCommandExecuted(this, Lobby.OpentCreateRoom, OpentCreateRoomExecuted);
				}
	
				if (_BindLoadRoomInfo)
				{
					ViewBindings.BindCommandExecuted(this, Lobby.LoadRoomInfo, LoadRoomInfoExecuted);
				}
        }
		
		public virtual void CurrentPageChanged(int arg1)
		{
		}

		public virtual ViewBase RoomInfoCreateView(ViewModel viewModel)
		{
			// By default, builds the item view from the item's view model through the base
			// InstantiateView.
			return InstantiateView(viewModel);
		}

		public virtual void RoomInfoAdded(ViewBase view)
		{
		}

		public virtual void RoomInfoRemoved(ViewBase view)
		{
		}
	
		public virtual void JoinRoomExecuted(JoinRoomCommand command)
		{
		}
	
		public virtual void SearchRoomExecuted(SearchRoomCommand command)
		{
		}
	
		public virtual void OpentCreateRoomExecuted(OpentCreateRoomCommand command)
		{
		}
	
		public virtual void LoadRoomInfoExecuted(LoadRoomInfoCommand command)
		{
		}

		public virtual void ExecuteJoinRoom()
		{
			// Pushes a new JoinRoomCommand onto the view model's JoinRoom signal. Its subscribers
			// receive it, including JoinRoomExecuted when _BindJoinRoom was true at Bind.
			Lobby.JoinRoom.OnNext(new JoinRoomCommand() { Sender = Lobby });
		}
	
		public virtual void ExecuteOpentCreateRoom()
		{
			Lobby.OpentCreateRoom.OnNext(new OpentCreateRoomCommand() { Sender = Lobby });
		}
	
		public virtual void ExecuteLoadRoomInfo()
		{
			Lobby.LoadRoomInfo.OnNext(new LoadRoomInfoCommand() { Sender = Lobby });
		}
	
		public virtual void ExecuteSearchRoom()
		{
			Lobby.SearchRoom.OnNext(new SearchRoomCommand() { Sender = Lobby });
		}
	
		/// <summary>
		/// Works like the parameterless overload but also sets Argument. For example,
		/// ExecuteLoadRoomInfo(2) sends a LoadRoomInfoCommand whose Argument is 2 and whose Sender
		/// is the view model.
		/// </summary>
		public virtual void ExecuteLoadRoomInfo(int arg)
		{
			Lobby.LoadRoomInfo.OnNext(new LoadRoomInfoCommand() { Sender = Lobby, Argument = arg });
		}
	
		/// <summary>
		/// Sends the given SearchRoomInfo as the command's Argument. The parameterless overload
		/// leaves Argument unset.
		/// </summary>
		public virtual void ExecuteSearchRoom(SearchRoomInfo arg)
		{
			Lobby.SearchRoom.OnNext(new SearchRoomCommand() { Sender = Lobby, Argument = arg });
		}


		#endregion

	}
