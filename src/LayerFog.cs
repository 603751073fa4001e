/*
 * Scrolls the fog's first material texture half a tile sideways over SlideTime, notifies
 * OnMoveComplete, then snaps the offset back to zero.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class LayerFog : MonoBehaviour
{
	public Action OnMoveComplete;

	private MeshRenderer _meshRenderer;

	private Material _material;

	public readonly float SlideTime = 1f;

	private void Awake()
	{
		_meshRenderer = GetComponent<MeshRenderer>();
		_material = _meshRenderer.materials[0];
	}

	public void OnMove(int dir = 1)
	{
		if (_material == null)
		{
			return;
		}
		// dir sets the direction: 1 scrolls to +0.5 and -1 to -0.5.
		_material.DOOffset(new Vector2(0.5f * dir, 0f), SlideTime).OnComplete(delegate
		{
			if (OnMoveComplete != null)
			{
				OnMoveComplete();
			}
			_material.mainTextureOffset = Vector2.zero;
		});
	}
}
