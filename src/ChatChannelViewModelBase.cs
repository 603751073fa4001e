/*
 * Holds one chat channel's reactive state: a channel type, a string of input text, a numeric
 * channel id and a channel state. It also holds a collection of message view models and three
 * command signals. Bind creates all of them, and before it runs the backing fields are null, so
 * the plain properties and Execute methods throw. Execute methods push empty commands through the
 * signals. FillCommands and FillProperties expose the same members to the framework by name.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ChatChannelViewModelBase : ViewModel
{
    /// <summary>
    /// Backing property for ChannelType. Each P&lt;T&gt; field here is created in Bind with a name
    /// equal to its plain property.
    /// </summary>
    private P<ChannelType> _ChannelTypeProperty;

    /// <summary>
    /// Backing property for InputMsg, the only string state here. SendMessageCommand carries no
    /// text, so a handler of that command has to read the text from this property.
    /// </summary>
    private P<string> _InputMsgProperty;

    private P<long> _ChannelIdProperty;

    private P<ChannelState> _ChannelStateProperty;

    /// <summary>
    /// Message view models. Bind replaces this with a new empty collection, so items added before
    /// Bind are lost.
    /// </summary>
    private ModelCollection<ChatMsgViewModel> _Messages;

    private Signal<SetListCommand> _SetList;

    private Signal<SendMessageCommand> _SendMessage;

    private Signal<ReloadChatChanelCommand> _ReloadChatChanel;

    public ChatChannelViewModelBase(string id) : 
            base(id)
    {
    }

    /// <summary>
    /// Model: ChannelType as ChannelType
    /// </summary>
    public virtual P<ChannelType> ChannelTypeProperty
    {
        get
        {
            return _ChannelTypeProperty;
        }
        set
        {
            _ChannelTypeProperty = value;
        }
    }

    /// <summary>
    /// Model: InputMsg as String
    /// </summary>
    public virtual P<string> InputMsgProperty
    {
        get
        {
            return _InputMsgProperty;
        }
        set
        {
            _InputMsgProperty = value;
        }
    }

    /// <summary>
    /// Model: ChannelId as Int64
    /// </summary>
    public virtual P<long> ChannelIdProperty
    {
        get
        {
            return _ChannelIdProperty;
        }
        set
        {
            _ChannelIdProperty = value;
        }
    }

    /// <summary>
    /// Model: ChannelState as ChannelState
    /// </summary>
    public virtual P<ChannelState> ChannelStateProperty
    {
        get
        {
            return _ChannelStateProperty;
        }
        set
        {
            _ChannelStateProperty = value;
        }
    }

    /// <summary>
    /// Model: ChannelType as ChannelType
    /// </summary>
    public virtual ChannelType ChannelType
    {
        get
        {
            // All four plain properties read and write through their P<T>, so values and
            // notifications live in the reactive properties rather than in extra fields.
            return ChannelTypeProperty.Value;
        }
        set
        {
            ChannelTypeProperty.Value=value;
        }
    }

    /// <summary>
    /// Model: InputMsg as String
    /// </summary>
    public virtual string InputMsg
    {
        get
        {
            return InputMsgProperty.Value;
        }
        set
        {
            InputMsgProperty.Value=value;
        }
    }

    /// <summary>
    /// Model: ChannelId as Int64
    /// </summary>
    public virtual long ChannelId
    {
        get
        {
            return ChannelIdProperty.Value;
        }
        set
        {
            ChannelIdProperty.Value=value;
        }
    }

    /// <summary>
    /// Model: ChannelState as ChannelState
    /// </summary>
    public virtual ChannelState ChannelState
    {
        get
        {
            return ChannelStateProperty.Value;
        }
        set
        {
            ChannelStateProperty.Value=value;
        }
    }

    /// <summary>
    /// Model: ChatMsg as ChatMsgViewModel
    /// </summary>
    public virtual ModelCollection<ChatMsgViewModel> Messages
    {
        get
        {
            return _Messages;
        }
        set
        {
            _Messages = value;
        }
    }

    /// <summary>
    /// The signals are settable, so a replacement assigned after Bind is what the Execute methods
    /// and FillCommands then use.
    /// </summary>
    public virtual Signal<SetListCommand> SetList
    {
        get
        {
            return _SetList;
        }
        set
        {
            _SetList = value;
        }
    }

    public virtual Signal<SendMessageCommand> SendMessage
    {
        get
        {
            return _SendMessage;
        }
        set
        {
            _SendMessage = value;
        }
    }

    public virtual Signal<ReloadChatChanelCommand> ReloadChatChanel
    {
        get
        {
            return _ReloadChatChanel;
        }
        set
        {
            _ReloadChatChanel = value;
        }
    }


    public override void Bind ()
    {
        // Base binding runs first, then the signals and then the properties, each with this view
        // model as owner. Calling Bind again replaces every member, dropping the earlier values,
        // and subscribers of the old instances stop seeing changes.
        base.Bind();
        this.SetList = new Signal<SetListCommand>(this);
        this.SendMessage = new Signal<SendMessageCommand>(this);
        this.ReloadChatChanel = new Signal<ReloadChatChanelCommand>(this);
        _ChannelTypeProperty= new P<ChannelType>(this, "ChannelType");
        _InputMsgProperty= new P<string>(this, "InputMsg");
        _ChannelIdProperty= new P<long>(this, "ChannelId");
        _ChannelStateProperty= new P<ChannelState>(this, "ChannelState");
        _Messages= new ModelCollection<ChatMsgViewModel>(this, "Messages");
    }

    /// <summary>
    /// Each Execute method publishes a freshly built command with no data on its signal and fails
    /// if Bind hasn't created that signal.
    /// </summary>
    public virtual void ExecuteSetList ()
    {
        this.SetList.OnNext(new SetListCommand ());
    }

    /// <summary>
    /// Publishes an empty SendMessageCommand. Because the command holds no data, whatever handles
    /// it has to read InputMsg and ChannelId from this view model.
    /// </summary>
    public virtual void ExecuteSendMessage ()
    {
        this.SendMessage.OnNext(new SendMessageCommand ());
    }

    public virtual void ExecuteReloadChatChanel ()
    {
        this.ReloadChatChanel.OnNext(new ReloadChatChanelCommand ());
    }

    /// <summary>
    /// Adds one entry per signal, named like the Execute methods, with ParameterType void because
    /// no command takes an argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("SetList", SetList) { ParameterType =  typeof(void) } );
        list.Add(new ViewModelCommandInfo("SendMessage", SendMessage) { ParameterType =  typeof(void) } );
        list.Add(new ViewModelCommandInfo("ReloadChatChanel", ReloadChatChanel) { ParameterType =  typeof(void) } );
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The entries take the backing fields as they are at call time, and before Bind those
        // fields are null. The flags are positional: the two enum-typed properties pass true in
        // the third slot, the string and long properties pass all false, and the collection passes
        // true in the first two slots.
        list.Add(new ViewModelPropertyInfo(_ChannelTypeProperty, false, false,true,false));
        list.Add(new ViewModelPropertyInfo(_InputMsgProperty, false, false,false,false));
        list.Add(new ViewModelPropertyInfo(_ChannelIdProperty, false, false,false,false));
        list.Add(new ViewModelPropertyInfo(_ChannelStateProperty, false, false,true,false));
        list.Add(new ViewModelPropertyInfo(_Messages, true, true,false,false));
    }
}
