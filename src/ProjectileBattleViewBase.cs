/*
 * Base view for a projectile: Bind forwards changes of the view model's PropertyChangePositionView
 * to a protected, empty PositionViewChanged that subclasses override to receive the new Vector3.
 */
using Core.MVVM;
using UnityEngine;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class ProjectileBattleViewBase : ViewBase
{
	#region VIEWMODEL
	
	public ProjectileBattleViewModel ProjectileBattle { get { return (ProjectileBattleViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	public override void Bind()
	{
		base.Bind();

        this.BindProperty<Vector3>(ProjectileBattle.PropertyChangePositionView, PositionViewChanged);
	}

	protected virtual void PositionViewChanged(Vector3 arg){}
	#endregion

}
