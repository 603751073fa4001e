/*
 * Declares the observable Leader, Selected and Type values and the select and unselect signals of
 * a summon-friend entry. The typed properties only read and write the matching PropertyChange
 * values, so they work only after InitViewModel has created them.
 */
using System;
using Core.MVVM;

public class SummonFriendViewModelBase : ViewModel
{
    public PropertyChange<LeaderHelper> LeaderProperty;
    public virtual LeaderHelper Leader
    {
        get
        {
            return LeaderProperty.Value;
        }
        set
        {
            LeaderProperty.Value = value;
        }
    }

    public PropertyChange<bool> SelectedProperty;
    public virtual bool Selected
    {
        get
        {
            return SelectedProperty.Value;
        }
        set
        {
            SelectedProperty.Value = value;
        }
    }

    public PropertyChange<SummonFriendType> TypeProperty;
    public virtual SummonFriendType Type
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

    public Signal<OnUnSelectCommand> OnUnSelectCommand;
    public Signal<OnSelectCommand> OnSelectCommand;

    public override void InitViewModel()
    {
        base.InitViewModel ();
        OnUnSelectCommand = new Signal<OnUnSelectCommand>(this);
        // Each signal's MainCallback is the matching virtual handler, so invoking a signal runs
        // OnSelect or OnUnSelect as a subclass overrides them.
        OnUnSelectCommand.MainCallback = OnUnSelect;
        OnSelectCommand = new Signal<OnSelectCommand>(this);
        OnSelectCommand.MainCallback = OnSelect;

        LeaderProperty = new PropertyChange<LeaderHelper>();
        SelectedProperty = new PropertyChange<bool>();
        TypeProperty = new PropertyChange<SummonFriendType>();

    }

	public virtual void OnUnSelect (OnUnSelectCommand command)
	{
	
	}

	/// <summary>
	/// Both Execute overloads route the command through its signal rather than calling the handler
	/// directly.
	/// </summary>
	public virtual void Execute (OnUnSelectCommand command)
	{
		OnUnSelectCommand.Invoke(command);
	}

	public virtual void OnSelect (OnSelectCommand command)
	{
	
	}

	public virtual void Execute (OnSelectCommand command)
	{
		OnSelectCommand.Invoke(command);
	}

}
