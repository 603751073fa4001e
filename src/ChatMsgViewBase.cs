/*
 * Base view for one chat message. InitializeViewModel copies six serialized fields (time, avatar
 * id, text, status, nickname, type) into the view model. Bind routes the RefreshChatMsg command to
 * the empty RefreshChatMsgExecuted hook when _BindRefreshChatMsg is set. ExecuteRefreshChatMsg
 * publishes that command with the view model as Sender, so on a bound view it reaches the hook.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;



	public class ChatMsgViewBase : ViewBase
	{
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public string _Time;
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public long _AvatarId;
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public string _Message;
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public ChatMsgState _Status;
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public string _Nickname;
		[UFGroup("View Model Properties") , HideInInspector,SerializeField] public ChatMsgType _Type;
	    /// <summary>
	    /// Override the MVVM identifier
	    /// </summary>
	    public override string DefaultIdentifier
		{
			get
			{
				return base.DefaultIdentifier;
			}
		}
		
		public override Type ViewModelType
		{
			get
			{
				return typeof ( ChatMsgViewModel );
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if another view model type is attached, and yields
		/// null when none is.
		/// </summary>
		public ChatMsgViewModel ChatMsg {
			get { return (ChatMsgViewModel)ViewModelObject; }
		}

		
		[UFToggleGroup("RefreshChatMsg"),HideInInspector]
		public bool _BindRefreshChatMsg = true;

	    /// <summary>
	    /// Base initialization runs first; the cast throws if model is not a ChatMsgViewModel.
	    /// </summary>
	    protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
			//Initialize ViewModel Properties
			var viewModel = (ChatMsgViewModel)model;
			viewModel.Time = _Time; 
			viewModel.AvatarId = _AvatarId; 
			viewModel.Message = _Message; 
			viewModel.Status = _Status; 
			viewModel.Nickname = _Nickname; 
			viewModel.Type = _Type; 
		}

		public override void Bind( )
		{
			base.Bind();
			if (_BindRefreshChatMsg)
			{ 
				//Binding Command with no parameter
				ViewBindings.BindCommandExecuted(this, ChatMsg.RefreshChatMsg, RefreshChatMsgExecuted);
			}	
		}
		
		public virtual void RefreshChatMsgExecuted(RefreshChatMsgCommand command)
		{
			//Handle Command RefreshChatMsg 
		}
		
		/// <summary>
		/// Executes the RefreshChatMsg command on this ' s view model
		/// </summary>
		public virtual void ExecuteRefreshChatMsg()
		{
		    
				// Sender is this view's ChatMsg; with no view model attached, ChatMsg is null and
				// this line throws NullReferenceException.
				ChatMsg.RefreshChatMsg.OnNext(new RefreshChatMsgCommand(){Sender=ChatMsg}); 
			
		}
	}
