using UnityEngine;

/// <summary>
/// The view of a hero in battle, bound to its HeroBattleViewModel: it stands where the model's
/// PositionView says, faces its Direction, takes its Scale and shows or hides with it.
/// </summary>
public class HeroBattleView : HeroBattleViewBase
{
	/// <summary>
	/// Where the hero stands when its view is created; the battle view places it there once it
	/// is added to a team.
	/// </summary>
	public Vector3 PositionInit { get; private set; }

	public override void Bind()
	{
		base.Bind();
		PositionInit = HeroBattle.PositionView;
	}

	public override void PositionViewChanged(Vector3 arg1)
	{
		transform.position = arg1;
	}

	/// <summary>
	/// Faces left for -1 and right otherwise, by the sign of the x scale.
	/// </summary>
	public override void DirectionChanged(int arg1)
	{
		var scale = transform.localScale;
		scale.x = arg1 < 0 ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
		transform.localScale = scale;
	}

	public override void ScaleChanged(float arg1)
	{
		var sign = transform.localScale.x < 0 ? -1f : 1f;
		transform.localScale = new Vector3(sign * arg1, arg1, arg1);
	}

	public override void VisibleChanged(bool arg1)
	{
		gameObject.SetActive(arg1);
	}

	/// <summary>
	/// The hero leaves the battle: its view is unbound and destroyed.
	/// </summary>
	public void DestroyHero()
	{
		Unbind();
		Destroy(gameObject);
	}
}
