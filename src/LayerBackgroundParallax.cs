/*
 * Background parallax layer that shifts its local x by moveStep each update, ignoring dir and
 * offsetWidth.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LayerBackgroundParallax : LayerParallax
{
	public override void OnUpdatePosition(float moveStep, int dir = -1, float offsetWidth = 0f)
	{
		base.transform.localPosition += new Vector3(moveStep, 0f, 0f);
	}
}
