/*
 * Generated base for chat message view models: six values (time, avatar id, text, status,
 * nickname, type) each kept in a P<T> field, plus a RefreshChatMsg signal. Bind creates all seven
 * objects, so before Bind each plain accessor such as Time dereferences a null field and throws
 * NullReferenceException. After Bind they read and write Value on the matching P<T>. FillCommands
 * and FillProperties list the signal and the six properties for the framework.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;



public class ChatMsgViewModelBase : ViewModel  
{
    /// <summary>
    /// Backing fields stay null until Bind; the public ...Property setters can replace them, and
    /// the plain accessors then use the replacement.
    /// </summary>
    private P<string> _TimeProperty;
    
    private P<long> _AvatarIdProperty;
    
    private P<string> _MessageProperty;
    
    private P<ChatMsgState> _StatusProperty;
    
    private P<string> _NicknameProperty;
    
    private P<ChatMsgType> _TypeProperty;
    
    private Signal<RefreshChatMsgCommand> _RefreshChatMsg;
    
    public ChatMsgViewModelBase (string id) : 
            base(id)
    {
    }
    
    public virtual P<string> TimeProperty
    {
        get
        {
            return _TimeProperty;
        }
        set
        {
            _TimeProperty = value;
        }
    }
    
    public virtual P<long> AvatarIdProperty
    {
        get
        {
            return _AvatarIdProperty;
        }
        set
        {
            _AvatarIdProperty = value;
        }
    }
    
    public virtual P<string> MessageProperty
    {
        get
        {
            return _MessageProperty;
        }
        set
        {
            _MessageProperty = value;
        }
    }
    
    public virtual P<ChatMsgState> StatusProperty
    {
        get
        {
            return _StatusProperty;
        }
        set
        {
            _StatusProperty = value;
        }
    }
    
    public virtual P<string> NicknameProperty
    {
        get
        {
            return _NicknameProperty;
        }
        set
        {
            _NicknameProperty = value;
        }
    }
    
    public virtual P<ChatMsgType> TypeProperty
    {
        get
        {
            return _TypeProperty;
        }
        set
        {
            _TypeProperty = value;
        }
    }
    
    /// <summary>
    /// Goes through the virtual TimeProperty rather than the field, so a subclass override of
    /// TimeProperty changes where this value lives; the other plain accessors work the same way.
    /// </summary>
    public virtual string Time
    {
        get
        {
            return TimeProperty.Value;
        }
        set
        {
            TimeProperty.Value = value;
        }
    }
    
    public virtual long AvatarId
    {
        get
        {
            return AvatarIdProperty.Value;
        }
        set
        {
            AvatarIdProperty.Value = value;
        }
    }
    
    public virtual string Message
    {
        get
        {
            return MessageProperty.Value;
        }
        set
        {
            MessageProperty.Value = value;
        }
    }
    
    public virtual ChatMsgState Status
    {
        get
        {
            return StatusProperty.Value;
        }
        set
        {
            StatusProperty.Value = value;
        }
    }
    
    public virtual string Nickname
    {
        get
        {
            return NicknameProperty.Value;
        }
        set
        {
            NicknameProperty.Value = value;
        }
    }
    
    public virtual ChatMsgType Type
    {
        get
        {
            return TypeProperty.Value;
        }
        set
        {
            TypeProperty.Value = value;
        }
    }
    
    public virtual Signal<RefreshChatMsgCommand> RefreshChatMsg
    {
        get
        {
            return _RefreshChatMsg;
        }
        set
        {
            _RefreshChatMsg = value;
        }
    }
    
    /// <summary>
    /// Every call creates fresh objects and replaces any earlier ones, including objects set
    /// through the public setters.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        RefreshChatMsg = new Signal<RefreshChatMsgCommand>(this);
        _TimeProperty = new P<string>(this,"Time");
        _AvatarIdProperty = new P<long>(this,"AvatarId");
        _MessageProperty = new P<string>(this,"Message");
        _StatusProperty = new P<ChatMsgState>(this,"Status");
        _NicknameProperty = new P<string>(this,"Nickname");
        _TypeProperty = new P<ChatMsgType>(this,"Type");
    }
    
    public virtual void ExecuteRefreshChatMsg()
    {
        // Publishes a new command without setting Sender, unlike the view-side
        // ExecuteRefreshChatMsg.
        RefreshChatMsg.OnNext(new RefreshChatMsgCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Registered under the name "RefreshChatMsg" with ParameterType void, marking a command
        // that takes no argument.
        list.Add(new ViewModelCommandInfo("RefreshChatMsg", RefreshChatMsg){ParameterType=typeof(void)});
    }
    
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The four flags match for every entry except Status and Type, the two enum-typed values,
        // whose third flag is true.
        list.Add(new ViewModelPropertyInfo(_TimeProperty, false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_AvatarIdProperty, false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_MessageProperty, false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_StatusProperty, false,false,true,false));
        list.Add(new ViewModelPropertyInfo(_NicknameProperty, false,false,false,false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false,false,true,false));
    }
}
