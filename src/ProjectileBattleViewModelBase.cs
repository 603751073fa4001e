/*
 * Holds only a projectile's view position, whose backing field InitViewModel creates after the
 * inherited setup.
 */
using Core.MVVM;
using UniRx;
using Core;

[ViewModel(typeof (ProjectileBattleView))]
public class ProjectileBattleViewModelBase : ViewModel
{
    public override void InitViewModel()
    {
        base.InitViewModel();
        PropertyChangePositionView = new PropertyChange<UnityEngine.Vector3>();
    }
    
	/// <summary>
	/// Null until InitViewModel runs, so PositionView throws if used earlier.
	/// </summary>
	public PropertyChange<UnityEngine.Vector3> PropertyChangePositionView;
	public virtual UnityEngine.Vector3 PositionView {
		get{ return PropertyChangePositionView.Value; }
		set{ PropertyChangePositionView.Value = value; }
	}
}
