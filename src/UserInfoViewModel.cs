/*
 * Models a user's profile display: a long UserIcon, level, experience text and name as observable
 * properties, plus InitUserInfo and LoadUserInfo commands. Bind creates the signals and
 * properties, the accessors and Execute methods use them, and FillCommands and FillProperties
 * register them with uFrame after the base class entries. UserInfoViewModel adds an IsInited flag
 * that sits outside the observable set.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class UserInfoViewModelBase : ViewModel
{
    /// <summary>
    /// Stored as a long; this class does not resolve it to an image.
    /// </summary>
    private P<long> _UserIconProperty;
    private P<int> _LevelProperty;
    /// <summary>
    /// Exp is kept as a string, so any formatting happens before it is assigned.
    /// </summary>
    private P<string> _ExpProperty;
    private P<string> _NameProperty;
    private Signal<InitUserInfoCommand> _InitUserInfo;
    private Signal<LoadUserInfoCommand> _LoadUserInfo;

    public UserInfoViewModelBase(string id): base(id)
    {
    }

    /// <summary>
    /// Replaces the observable itself; change UserIcon to update only the value.
    /// </summary>
    public virtual P<long> UserIconProperty
    {
        get { return _UserIconProperty; }
        set
        {
                _UserIconProperty = value; 
        }
    }
    public virtual P<int> LevelProperty
    {
        get { return _LevelProperty; }
        set
        {
                _LevelProperty = value; 
        }
    }
    public virtual P<string> ExpProperty
    {
        get { return _ExpProperty; }
        set
        {
                _ExpProperty = value; 
        }
    }
    public virtual P<string> NameProperty
    {
        get { return _NameProperty; }
        set
        {
                _NameProperty = value; 
        }
    }

    /// <summary>
    /// Dereferences UserIconProperty, so it throws NullReferenceException before Bind.
    /// </summary>
    public virtual long UserIcon
    {
        get { return UserIconProperty.Value; }
        set { UserIconProperty.Value = value; }
    }
    public virtual int Level
    {
        get { return LevelProperty.Value; }
        set { LevelProperty.Value = value; }
    }
    public virtual string Exp
    {
        get { return ExpProperty.Value; }
        set { ExpProperty.Value = value; }
    }
    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }


    public virtual Signal<InitUserInfoCommand> InitUserInfo
    {
        get { return _InitUserInfo; }
        set
        {
                _InitUserInfo = value; 
        }
    }
    public virtual Signal<LoadUserInfoCommand> LoadUserInfo
    {
        get { return _LoadUserInfo; }
        set
        {
                _LoadUserInfo = value; 
        }
    }


    /// <summary>
    /// Signals first, then properties; both must exist before any Execute method or accessor is
    /// called.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        InitUserInfo = new Signal<InitUserInfoCommand>(this);
        LoadUserInfo = new Signal<LoadUserInfoCommand>(this);
        _UserIconProperty = new P<long>(this,"UserIcon");
        _LevelProperty = new P<int>(this,"Level");
        _ExpProperty = new P<string>(this,"Exp");
        _NameProperty = new P<string>(this,"Name");
    }

    /// <summary>
    /// Sends an InitUserInfoCommand with no fields set; InitUserInfo and LoadUserInfo are separate
    /// signals, so handlers of one do not receive the other.
    /// </summary>
    public virtual void ExecuteInitUserInfo()
    {
        InitUserInfo.OnNext(new InitUserInfoCommand()
        {
         
        });    
    }
    public virtual void ExecuteLoadUserInfo()
    {
        LoadUserInfo.OnNext(new LoadUserInfoCommand()
        {
         
        });    
    }

    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);        
        // ParameterType typeof(void) records that the command takes no argument.
        list.Add(new ViewModelCommandInfo("InitUserInfo", InitUserInfo)
        {
            ParameterType = typeof (void)
        });
        list.Add(new ViewModelCommandInfo("LoadUserInfo", LoadUserInfo)
        {
            ParameterType = typeof (void)
        });
    }

    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All four flags are false: none of these is an element, collection, enum or computed
        // property.
        list.Add(new ViewModelPropertyInfo(_UserIconProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_LevelProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_ExpProperty, false, false,
            false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false,
            false, false));
    }

    
}

public class UserInfoViewModel : UserInfoViewModelBase {
    /// <summary>
    /// Auto-property, not a P&lt;T&gt;: it is not registered and changing it raises no
    /// notification.
    /// </summary>
    public bool IsInited { get; set; }

    public UserInfoViewModel(string id): base(id)
    {
    }

}
