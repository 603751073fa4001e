/*
 * Stores a player entry's display values as observable fields and has no commands. InitViewModel
 * creates all five backing fields after the inherited setup, and any wrapper read before that
 * throws because its field is still null.
 */
using Core.MVVM;
using UniRx;

[ViewModel(typeof(PlayerItemView))]
public class PlayerItemViewModelBase : ViewModel
{	
    public PropertyChange<bool> IsDisconnectProperty;
    public virtual bool IsDisconnect
    {
        get { return IsDisconnectProperty.Value; }
        set { IsDisconnectProperty.Value = value; }
    }

    public PropertyChange<string> NameProperty;
    public virtual string Name
    {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }

    /// <summary>
    /// Cooldown has no bounds applied here, so negative values are stored as given.
    /// </summary>
    public PropertyChange<int> CooldownProperty;
    public virtual int Cooldown
    {
        get { return CooldownProperty.Value; }
        set { CooldownProperty.Value = value; }
    }

    /// <summary>
    /// DisplayStatus is independent of IsDisconnect: setting one does not update the other, so
    /// callers keep them consistent.
    /// </summary>
    public PropertyChange<string> DisplayStatusProperty;
    public virtual string DisplayStatus
    {
        get { return DisplayStatusProperty.Value; }
        set { DisplayStatusProperty.Value = value; }
    }
    
    public PropertyChange<long> UserIdProperty;
    public virtual long UserId
    {
        get { return UserIdProperty.Value; }
        set { UserIdProperty.Value = value; }
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        IsDisconnectProperty = new PropertyChange<bool>();
        NameProperty = new PropertyChange<string>();
        CooldownProperty = new PropertyChange<int>();
        DisplayStatusProperty = new PropertyChange<string>();
        UserIdProperty = new PropertyChange<long>();
    }
}
