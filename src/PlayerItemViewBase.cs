/*
 * Base view for a player list entry: Bind ties the view model's display status, cooldown,
 * disconnect flag and name properties to empty virtual handlers, each taking the new value, for
 * subclasses to override; the PlayerItem accessor casts the attached view model.
 */
using Core.MVVM;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class PlayerItemViewBase : ViewBase
{
	#region VIEWMODEL
	
	public PlayerItemViewModel PlayerItem { get { return (PlayerItemViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	public override void Bind()
	{
		base.Bind();

        this.BindProperty<string>(PlayerItem.DisplayStatusProperty, DisplayStatusChanged);
		this.BindProperty<int>(PlayerItem.CooldownProperty, CooldownChanged);
		this.BindProperty<bool>(PlayerItem.IsDisconnectProperty, IsDisconnectChanged);
		this.BindProperty<string>(PlayerItem.NameProperty, NameChanged);
	}

	public virtual void DisplayStatusChanged(string arg1){}
	public virtual void CooldownChanged(int arg1){}
	public virtual void IsDisconnectChanged(bool arg1){}
	public virtual void NameChanged(string arg1){}
	#endregion

}
