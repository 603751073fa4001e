/*
 * Base view for a chat box view model under uFrame MVVM. InitializeViewModel seeds the view
 * model's CurrentChannel from the serialized _CurrentChannel. Bind, after base.Bind, wires each
 * enabled toggle: three command signals go to the *Executed hooks, the Channels collection gets
 * one child view per item, and CurrentChannel changes go to CurrentChannelChanged. Every hook here
 * is virtual and empty or default, so subclasses supply the behaviour. The Execute* methods work
 * the other way, publishing a new command on the view model's signal with the view model as
 * Sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;



	public class ChatBoxViewBase : ViewBase
	{
	    /// <summary>
	    /// Starting channel stored on the component; InitializeViewModel writes it to the view
	    /// model, so a new view model starts on this value.
	    /// </summary>
	    [UFGroup("View Model Properties") , HideInInspector,SerializeField] public ChannelType _CurrentChannel;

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
		
		/// <summary>
		/// Tells the framework to expect a ChatBoxViewModel, which must agree with the casts in
		/// ChatBox and InitializeViewModel.
		/// </summary>
		public override Type ViewModelType
		{
			get
			{
				return typeof ( ChatBoxViewModel );
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if another view model type is attached, and yields
		/// null when none is.
		/// </summary>
		public ChatBoxViewModel ChatBox {
			get { return (ChatBoxViewModel)ViewModelObject; }
		}

        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name; this transform becomes
        /// the parent of each view created for a Channels item.
        /// </summary>
        [FormerlySerializedAs("_Channelsparent")]
		[UFGroup("Channels"),SerializeField,HideInInspector]
		protected Transform _ChannelsParent;

        [FormerlySerializedAs("_ChannelsviewFirst")]
		[UFGroup("Channels"),SerializeField,HideInInspector]
        protected bool _ChannelsViewFirst;

        [FormerlySerializedAs("_CurrentChannelonlyWhenChanged")]
		[UFGroup("CurrentChannel"),SerializeField,HideInInspector]
        protected bool _CurrentChannelOnlyWhenChanged;

		/// <summary>
		/// Each _Bind* toggle gates one binding in Bind; all default to true, so every binding is
		/// made unless cleared on the component.
		/// </summary>
		[UFToggleGroup("ReloadChatBox"),HideInInspector]
		public bool _BindReloadChatBox = true;
		[UFToggleGroup("OpenGlobalChannel"),HideInInspector]
		public bool _BindOpenGlobalChannel = true;
		[UFToggleGroup("Channels"),HideInInspector]
		public bool _BindChannels = true;
		[UFToggleGroup("CurrentChannel"),HideInInspector]
		public bool _BindCurrentChannel = true;
		[UFToggleGroup("OpenGuildChannel"),HideInInspector]
		public bool _BindOpenGuildChannel = true;

	    /// <summary>
	    /// Base initialization runs first, then the serialized value is copied; the cast throws if
	    /// model is not a ChatBoxViewModel.
	    /// </summary>
	    protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
			//Initialize ViewModel Properties
			var viewModel = (ChatBoxViewModel)model;
			viewModel.CurrentChannel = _CurrentChannel; 
		}

		public override void Bind( )
		{
			base.Bind();
			if (_BindReloadChatBox)
			{ 
				//Binding Command with no parameter
				ViewBindings.BindCommandExecuted(this, ChatBox.ReloadChatBox, ReloadChatBoxExecuted);
			}	
			if (_BindOpenGlobalChannel)
			{ 
				//Binding Command with no parameter
				ViewBindings.BindCommandExecuted(this, ChatBox.OpenGlobalChannel, OpenGlobalChannelExecuted);
			}	
			if (_BindChannels)
			
			{
				
				// Creates a child view per Channels item through ChannelsCreateView under
				// _ChannelsParent and reports each one to ChannelsAdded or ChannelsRemoved.
				ViewBindings.BindToViewCollection(this,                 ChatBox.Channels,                 ChannelsCreateView,                 ChannelsAdded,                 ChannelsRemoved,                 _ChannelsParent,                 _ChannelsViewFirst);
			}				
			if (_BindCurrentChannel)
			{ 
				//Binding Property with Parameters
				ViewBindings.BindProperty(this, 
    			ChatBox.CurrentChannelProperty, 
        		CurrentChannelChanged, _CurrentChannelOnlyWhenChanged);
		
			}	
			if (_BindOpenGuildChannel)
			{ 
				//Binding Command with no parameter
				ViewBindings.BindCommandExecuted(this, ChatBox.OpenGuildChannel, OpenGuildChannelExecuted);
			}	
		}
		
		/// <summary>
		/// Empty hook reached only when _BindReloadChatBox was set at Bind time; override it to
		/// react.
		/// </summary>
		public virtual void ReloadChatBoxExecuted(ReloadChatBoxCommand command)
		{
			//Handle Command ReloadChatBox 
		}		

		public virtual void OpenGlobalChannelExecuted(OpenGlobalChannelCommand command)
		{
			//Handle Command OpenGlobalChannel 
		}		

		/// <summary>
		/// Default factory for channel item views, building one with InstantiateView for the item's
		/// view model; override to pick another view.
		/// </summary>
		public virtual ViewBase ChannelsCreateView(ViewModel viewModel)
		{
			return InstantiateView(viewModel);
		}
		
		public virtual void ChannelsAdded(ViewBase view)
		{
		}
		
		public virtual void ChannelsRemoved(ViewBase view)
		{
		}		

		public virtual void CurrentChannelChanged(ChannelType arg1)
		{
		} 

		public virtual void OpenGuildChannelExecuted(OpenGuildChannelCommand command)
		{
			//Handle Command OpenGuildChannel 
		}
		
		/// <summary>
		/// Executes the OpenGuildChannel command on this ' s view model
		/// </summary>
		public virtual void ExecuteOpenGuildChannel()
		{
		    
				// Sender is set to this view's ChatBox, and a fresh command is created on every
				// call; the other Execute methods follow the same pattern.
				ChatBox.OpenGuildChannel.OnNext(new OpenGuildChannelCommand(){Sender=ChatBox}); 
			
		}
		
		/// <summary>
		/// Executes the OpenGlobalChannel command on this ' s view model
		/// </summary>
		public virtual void ExecuteOpenGlobalChannel()
		{
		    
				ChatBox.OpenGlobalChannel.OnNext(new OpenGlobalChannelCommand(){Sender=ChatBox}); 
			
		}
		
		/// <summary>
		/// Executes the ReloadChatBox command on this ' s view model
		/// </summary>
		public virtual void ExecuteReloadChatBox()
		{
		    
				ChatBox.ReloadChatBox.OnNext(new ReloadChatBoxCommand(){Sender=ChatBox}); 
			
		}
		
		/// <summary>
		/// Executes the CloseChatBox command on this ' s view model
		/// </summary>
		public virtual void ExecuteCloseChatBox()
		{
		    
				// CloseChatBox is only published here; Bind attaches no handler to it in this
				// view.
				ChatBox.CloseChatBox.OnNext(new CloseChatBoxCommand(){Sender=ChatBox}); 
			
		}
	}
