using Core.MVVM;

/// <summary>
/// The view of a leader in battle, bound to its LeaderBattleViewModel: it follows the leader's
/// health and facing.
/// </summary>
public class LeaderBattleView : ViewBase
{
	public LeaderBattleViewModel LeaderBattle { get { return (LeaderBattleViewModel)_viewModel; } }

	public override void Bind()
	{
		base.Bind();
		this.BindProperty<float>(LeaderBattle.CurrentHPProperty, CurrentHPChanged);
		this.BindProperty<int>(LeaderBattle.DirectionProperty, DirectionChanged);
	}

	public virtual void CurrentHPChanged(float arg1){}

	/// <summary>
	/// Faces left for -1 and right otherwise, by the sign of the x scale.
	/// </summary>
	public virtual void DirectionChanged(int arg1)
	{
		var scale = transform.localScale;
		scale.x = arg1 < 0 ? -System.Math.Abs(scale.x) : System.Math.Abs(scale.x);
		transform.localScale = scale;
	}
}
