/*
 * Base view that binds a SummonFriendViewModel's properties and commands to virtual handlers. The
 * handlers do nothing here and are overridden by the concrete view. The ExecuteOn methods send new
 * command objects through the view model's signals.
 */
using Core.MVVM;

public class SummonFriendViewBase : ViewBase
{
	/// <summary>
	/// The cast is null before a view model is attached and throws for any other view model type.
	/// </summary>
	public SummonFriendViewModel SummonFriend { get { return (SummonFriendViewModel)_viewModel; }}
    public override void Bind()
    {
        base.Bind();

        this.BindCommandExecuted<OnSelectCommand> (SummonFriend.OnSelectCommand, OnSelectExecuted);
        this.BindProperty<bool> (SummonFriend.SelectedProperty, SelectedChanged);
        this.BindProperty<SummonFriendType> (SummonFriend.TypeProperty, TypeChanged);

        this.BindCommandExecuted<OnUnSelectCommand> (SummonFriend.OnUnSelectCommand, OnUnSelectExecuted);
        this.BindProperty<LeaderHelper> (SummonFriend.LeaderProperty, LeaderChanged);
    }

    public virtual void OnSelectExecuted (OnSelectCommand command)
	{
	
	}

    public virtual void SelectedChanged(bool arg1)
    {

    }

    public virtual void TypeChanged(SummonFriendType arg1)
    {

    }

    public virtual void OnUnSelectExecuted (OnUnSelectCommand command)
	{
	
	}

    public virtual void LeaderChanged(LeaderHelper arg1)
    {

    }

    public virtual void ExecuteOnUnSelect()
    {
         SummonFriend.OnUnSelectCommand.Invoke(new OnUnSelectCommand());
    }

    public virtual void ExecuteOnSelect()
    {
         SummonFriend.OnSelectCommand.Invoke(new OnSelectCommand());
    }

}
