/*
 * Holds the chat box's reactive state: the current channel type, a collection of channel view
 * models and four command signals. Bind creates every one of these members, so until it runs the
 * backing fields are null and CurrentChannel or any Execute method throws. Each Execute method
 * publishes a fresh command object on its signal. FillCommands and FillProperties list those same
 * members so the framework can find them by name.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ChatBoxViewModelBase : ViewModel
{
    /// <summary>
    /// Backing reactive property for CurrentChannel, created in Bind with the name "CurrentChannel"
    /// so it matches the plain property it serves.
    /// </summary>
    private P<ChannelType> _CurrentChannelProperty;

    /// <summary>
    /// Child channel view models; Bind assigns a new empty collection, replacing anything set
    /// earlier.
    /// </summary>
    private ModelCollection<ChatChannelViewModel> _Channels;

    /// <summary>
    /// The four signal fields stay null until Bind creates them.
    /// </summary>
    private Signal<OpenGuildChannelCommand> _OpenGuildChannel;

    private Signal<OpenGlobalChannelCommand> _OpenGlobalChannel;

    private Signal<ReloadChatBoxCommand> _ReloadChatBox;

    private Signal<CloseChatBoxCommand> _CloseChatBox;

    public ChatBoxViewModelBase(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Model: ChannelType as ChannelType
    /// </summary>
    public virtual P<ChannelType> CurrentChannelProperty
    {
        get
        {
            return _CurrentChannelProperty;
        }
        set
        {
            _CurrentChannelProperty = value;
        }
    }

    /// <summary>
    /// Model: ChannelType as ChannelType
    /// </summary>
    public virtual ChannelType CurrentChannel
    {
        get
        {
            // Reads and writes go through the P<T> Value, so the value and its change notification
            // live in the reactive property and Bind must have run first.
            return CurrentChannelProperty.Value;
        }
        set
        {
            CurrentChannelProperty.Value=value;
        }
    }

    /// <summary>
    /// Model: ChatChannel as ChatChannelViewModel
    /// </summary>
    public virtual ModelCollection<ChatChannelViewModel> Channels
    {
        get
        {
            return _Channels;
        }
        set
        {
            _Channels = value;
        }
    }

    /// <summary>
    /// The signal properties are settable, so a replacement assigned after Bind is the one that the
    /// Execute methods and FillCommands then use.
    /// </summary>
    public virtual Signal<OpenGuildChannelCommand> OpenGuildChannel
    {
        get
        {
            return _OpenGuildChannel;
        }
        set
        {
            _OpenGuildChannel = value;
        }
    }

    public virtual Signal<OpenGlobalChannelCommand> OpenGlobalChannel
    {
        get
        {
            return _OpenGlobalChannel;
        }
        set
        {
            _OpenGlobalChannel = value;
        }
    }

    public virtual Signal<ReloadChatBoxCommand> ReloadChatBox
    {
        get
        {
            return _ReloadChatBox;
        }
        set
        {
            _ReloadChatBox = value;
        }
    }

    public virtual Signal<CloseChatBoxCommand> CloseChatBox
    {
        get
        {
            return _CloseChatBox;
        }
        set
        {
            _CloseChatBox = value;
        }
    }


    public override void Bind ()
    {
        // Base binding runs first, then this class's members are created with this view model as
        // their owner. Calling Bind again replaces every member, and subscribers of the old
        // instances no longer see changes.
        base.Bind();
        this.OpenGuildChannel = new Signal<OpenGuildChannelCommand>(this);
        this.OpenGlobalChannel = new Signal<OpenGlobalChannelCommand>(this);
        this.ReloadChatBox = new Signal<ReloadChatBoxCommand>(this);
        this.CloseChatBox = new Signal<CloseChatBoxCommand>(this);
        // The string is the property's name and equals the plain property that reads it.
        _CurrentChannelProperty= new P<ChannelType>(this, "CurrentChannel");
        _Channels= new ModelCollection<ChatChannelViewModel>(this, "Channels");
    }

    /// <summary>
    /// Each Execute method builds a new command with no data and pushes it through OnNext to the
    /// signal's subscribers.
    /// </summary>
    public virtual void ExecuteOpenGuildChannel ()
    {
        this.OpenGuildChannel.OnNext(new OpenGuildChannelCommand ());
    }

    public virtual void ExecuteOpenGlobalChannel ()
    {
        this.OpenGlobalChannel.OnNext(new OpenGlobalChannelCommand ());
    }

    public virtual void ExecuteReloadChatBox ()
    {
        this.ReloadChatBox.OnNext(new ReloadChatBoxCommand ());
    }

    public virtual void ExecuteCloseChatBox ()
    {
        this.CloseChatBox.OnNext(new CloseChatBoxCommand ());
    }

    /// <summary>
    /// Adds one entry per signal after the base entries. Each entry is named like its Execute
    /// method, and ParameterType is void because no command takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenGuildChannel", OpenGuildChannel) { ParameterType =  typeof(void) } );
        list.Add(new ViewModelCommandInfo("OpenGlobalChannel", OpenGlobalChannel) { ParameterType =  typeof(void) } );
        list.Add(new ViewModelCommandInfo("ReloadChatBox", ReloadChatBox) { ParameterType =  typeof(void) } );
        list.Add(new ViewModelCommandInfo("CloseChatBox", CloseChatBox) { ParameterType =  typeof(void) } );
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The entries take the backing fields as they are at call time, and before Bind those
        // fields are null. The flags are positional: the enum property passes true in the third
        // slot, and the collection passes true in the first two.
        list.Add(new ViewModelPropertyInfo(_CurrentChannelProperty, false, false,true,false));
        list.Add(new ViewModelPropertyInfo(_Channels, true, true,false,false));
    }
}
