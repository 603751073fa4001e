/*
 * Base view for a chat channel view model. InitializeViewModel copies four serialized fields into
 * the view model after base initialization. Bind, after base.Bind, wires the enabled toggles:
 * SetList to SetListExecuted, the input field to InputMsgProperty, ChannelState changes to
 * ChannelStateChanged, and the Messages collection twice. The Execute* methods publish new
 * SetList, SendMessage and ReloadChatChanel commands with the view model as Sender.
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
using UnityEngine.Serialization;
using UnityEngine.UI;



	public class ChatChannelViewBase : ViewBase
	{
		/// <summary>
		/// Starting values stored on the component, copied into the matching view model properties
		/// by InitializeViewModel.
		/// </summary>
		[SerializeField,HideInInspector,UFGroup("View Model Properties")] public ChannelType _ChannelType;
		[SerializeField,HideInInspector,UFGroup("View Model Properties")] public string _InputMsg;
		[SerializeField,HideInInspector,UFGroup("View Model Properties")] public long _ChannelId;
		[SerializeField,HideInInspector,UFGroup("View Model Properties")] public ChannelState _ChannelState;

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
				return typeof ( ChatChannelViewModel );
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if another view model type is attached, and yields
		/// null when none is.
		/// </summary>
		public ChatChannelViewModel ChatChannel {
			get { return (ChatChannelViewModel)ViewModelObject; }
		}

		/// <summary>
		/// Input field linked to InputMsgProperty in Bind while _BindInputMsg is set.
		/// </summary>
		[UFGroup("InputMsg"),SerializeField,HideInInspector,FormerlySerializedAs("_InputMsginput")]
		protected InputField _InputMsgInput;
		//if our _onlyWhenChanged property is true, we'll only update our view when values actually changed

		[UFGroup("ChannelState"),SerializeField,HideInInspector,FormerlySerializedAs("_ChannelStateonlyWhenChanged")]
        protected bool _ChannelStateOnlyWhenChanged;
		/// <summary>
		/// Parent transform for the views created per message by the view collection binding.
		/// </summary>
		[UFGroup("Messages"),SerializeField,HideInInspector,FormerlySerializedAs("_Messagesparent")]
		protected Transform _MessagesParent;

		[UFGroup("Messages"),SerializeField,HideInInspector,FormerlySerializedAs("_MessagesviewFirst")]
        protected bool _MessagesViewFirst;



		[UFToggleGroup("SetList"),HideInInspector]
		public bool _BindSetList = true;
		[UFToggleGroup("InputMsg"),HideInInspector]
		public bool _BindInputMsg = true;
		[UFToggleGroup("Messages"),HideInInspector]
		public bool _BindMessages = true;
		[UFToggleGroup("ChannelState"),HideInInspector]
		public bool _BindChannelState = true;

	    /// <summary>
	    /// The cast throws if model is not a ChatChannelViewModel; the four assignments run after
	    /// base initialization.
	    /// </summary>
	    protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
			//Initialize ViewModel Properties
			var viewModel = (ChatChannelViewModel)model;
			viewModel.ChannelType = _ChannelType; 
			viewModel.InputMsg = _InputMsg; 
			viewModel.ChannelId = _ChannelId; 
			viewModel.ChannelState = _ChannelState; 
		}

		public override void Bind( )
		{
			base.Bind();
			if (_BindSetList)
			{ 
				//Binding Command with no parameter
				ViewBindings.BindCommandExecuted(this, ChatChannel.SetList, SetListExecuted);
			}	
			if (_BindInputMsg)
			{ 
				//Binding Property with Parameters
				this.BindInputFieldToProperty(_InputMsgInput,
                ChatChannel.InputMsgProperty); 

			}	
			// This block and the last one both check _BindMessages, so one toggle gives Messages
			// two subscriptions: this one passes each added or removed ChatMsgViewModel to
			// MessagesOnAdd or MessagesOnRemove, and the later one manages child views.
			if (_BindMessages)
			{ 
				//Bind CollectionChanged event
				ViewBindings.BindCollection(this, ChatChannel.Messages, MessagesOnAdd, MessagesOnRemove); 
			}			
			if (_BindChannelState)
			{ 
				//Binding Property with Parameters
				ViewBindings.BindProperty(this, 
    			ChatChannel.ChannelStateProperty, 
        		ChannelStateChanged, _ChannelStateOnlyWhenChanged);
		
			}	
			if (_BindMessages)
			
			{
				
				// Builds a view per message through MessagesCreateView under _MessagesParent and
				// reports views to MessagesAdded and MessagesRemoved.
				ViewBindings.BindToViewCollection(this,                 ChatChannel.Messages,                 MessagesCreateView,                 MessagesAdded,                 MessagesRemoved,                 _MessagesParent,                 _MessagesViewFirst);
			}				}

		public virtual void SetListExecuted(SetListCommand command)
		{
			//Handle Command SetList 
		}	 

		public virtual void ChannelStateChanged(ChannelState arg1)
		{
		}

		/// <summary>
		/// Receives the message view model itself, whereas MessagesAdded receives the view created
		/// for it.
		/// </summary>
		public virtual void MessagesOnAdd(ChatMsgViewModel arg1)
		{
		}

		public virtual void MessagesOnRemove(ChatMsgViewModel arg1)
		{
		}

		public virtual ViewBase MessagesCreateView(ViewModel viewModel)
		{
			return InstantiateView(viewModel);
		}
		
		public virtual void MessagesAdded(ViewBase view)
		{
		}
		
		public virtual void MessagesRemoved(ViewBase view)
		{
		}
		
		/// <summary>
		/// Executes the SetList command on this ' s view model
		/// </summary>
		public virtual void ExecuteSetList()
		{
		    
				ChatChannel.SetList.OnNext(new SetListCommand(){Sender=ChatChannel}); 
			
		}
		
		/// <summary>
		/// Executes the SendMessage command on this ' s view model
		/// </summary>
		public virtual void ExecuteSendMessage()
		{
		    
				// SendMessage and ReloadChatChanel are only published from here; Bind attaches no
				// handler to either.
				ChatChannel.SendMessage.OnNext(new SendMessageCommand(){Sender=ChatChannel}); 
			
		}
		
		/// <summary>
		/// Executes the ReloadChatChanel command on this ' s view model
		/// </summary>
		public virtual void ExecuteReloadChatChanel()
		{
		    
				ChatChannel.ReloadChatChanel.OnNext(new ReloadChatChanelCommand(){Sender=ChatChannel}); 
			
		}
	}
